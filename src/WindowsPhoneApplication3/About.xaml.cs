/*
 * Shows the about page, whose purple button returns to a new start page.
 */
using PaperBall;
using PaperBallPhone;
using System;
using System.Windows;
using System.Windows.Controls;

namespace WindowsPhoneApplication3
{
    public partial class About
    {
        public About()
        {
            InitializeComponent();
        }

        private void MessageBoxPurple_Clicked(object sender, EventArgs e)
        {
            Globals.SwitchPage(new StartPage());
        }
    }
}
