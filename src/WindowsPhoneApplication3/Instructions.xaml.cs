/*
 * Shows the instructions page, whose purple button starts a new FootballGamePage from its initial
 * game state.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PaperBall;
using PaperBallPhone;

#endregion

namespace WindowsPhoneApplication3
    {
    public partial class Instructions
        {
        public Instructions()
            {
            InitializeComponent();
            }

        private void MessageBoxPurple_Clicked(object sender, EventArgs e)
            {
            Globals.SwitchPage(new FootballGamePage());
            }
        }
    }
