/*
 * Shows the start page with a self-running demo. The default play is placed for both teams facing
 * each other and stepped on every frame, while buttons open the instructions and about pages.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PaperBall;
using WindowsPhoneApplication3;

#endregion

namespace PaperBallPhone
    {
    public partial class StartPage
        {
        Physics ph;

        public StartPage()
            {
            InitializeComponent();
            Loaded += StartPage_Loaded;
            }

        void StartPage_Loaded(object sender, RoutedEventArgs e)
            {
            // Resets the shared line and edit mode; 900 matches the game page's starting
            // _lFromDown.
            Globals.LineOfScrimmage = 900;
            Globals.EditMode = false;
            ph = new Physics();
            // Home starts at X 80 on the left, and the away side is mirrored at 1400.
            ph.AddRange(Play.DefaultPlay.CopyPlay(80, true));
            ph.AddRange(Play.DefaultPlay.CopyPlay(1400, false));
            PlayBoard.Children.Add(new FieldCamera(ph, new Player()));
            // The demo steps until the page is left.
            EventHandler demo = (s, ea) =>
                {
                    ph.ResolveCollisions();
                    ph.ApplyDriveForces();
                };
            CompositionTarget.Rendering += demo;
            Unloaded += (s, ea) => CompositionTarget.Rendering -= demo;
            }

        private void MessageBoxPurple_Clicked(object sender, EventArgs e)
            {
            Globals.SwitchPage(new Instructions());
            }

        private void txtAbout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
            Globals.SwitchPage(new About());
            }
        }
    }
