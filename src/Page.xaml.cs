/*
 * Moves a media player between the page layout and a popup as the browser host enters or leaves
 * full screen. The player's own full-screen toggle saves the playback position and sets the host's
 * full-screen state. The host's change event then resizes the player and reparents it. When media
 * opens, playback resumes from the saved position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace MediaPlayerFullScreen
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Holds the player while the host is full screen and is left empty otherwise.
        /// </summary>
        Popup popUp = new Popup();
        TimeSpan currentMediaElementPosition;

        public Page()
        {
            InitializeComponent();
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);         
        }

        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            if (Application.Current.Host.Content.IsFullScreen)
            {
                RadMediaPlayer1.Width = Application.Current.Host.Content.ActualWidth;
                RadMediaPlayer1.Height = Application.Current.Host.Content.ActualHeight;
                popUp.IsOpen = true;
                // An element can have only one parent, so the player leaves LayoutRoot before it
                // becomes the popup's child.
                LayoutRoot.Children.Remove(RadMediaPlayer1);
                popUp.Child = RadMediaPlayer1;
            }
            else
            {
                RadMediaPlayer1.Width = 800;
                RadMediaPlayer1.Height = 600;
                // Detaches the player from the popup first, so that re-adding it to LayoutRoot
                // does not fail.
                popUp.Child = null;
                if (!LayoutRoot.Children.Contains(RadMediaPlayer1))
                {
                    LayoutRoot.Children.Add(RadMediaPlayer1);
                }
                // Keeps the player's own flag in step with the host after the host has left full
                // screen.
                RadMediaPlayer1.IsFullScreen = false;      
            }
        }


        private void RadMediaPlayer1_FullScreenChanged(object sender, EventArgs e)
        {                    
            // The position is saved before the host switches, because the switch reparents the
            // player.
            currentMediaElementPosition = RadMediaPlayer1.MediaElement.Position;            
            Application.Current.Host.Content.IsFullScreen = RadMediaPlayer1.IsFullScreen;          
        }

        private void RadMediaPlayer1_MediaOpened(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // Plays from the position saved when full screen was toggled, so playback continues at
            // the same point after the player is moved between the page and the popup. The saved
            // position is used once, so an item opened later starts from its beginning.
            RadMediaPlayer1.MediaElement.Position = currentMediaElementPosition;
            currentMediaElementPosition = TimeSpan.Zero;
            RadMediaPlayer1.MediaElement.Play();
        }
    }
}
