/*
 * Holds shared app state: one static canvas that hosts the current page, the line of scrimmage and
 * an edit-mode flag. SwitchPage swaps the canvas's children for one element, which CurrentPage
 * then returns.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Phone.Shell;

namespace PaperBall
{
    public class Globals
    {
        public static Canvas RL = new Canvas();
        public static Int32 LineOfScrimmage = 0;
        public static bool EditMode = true;

        public static Canvas GetRoot()
        {
            return RL;
        }

        public static void SwitchPage(UIElement ui)
        {
            // Clearing first keeps at most one page on the root, so CurrentPage can read index 0.
            RL.Children.Clear(); RL.Children.Add(ui);
        }
        public static UIElement CurrentPage()
        {
            if (RL.Children.Count == 0) return null;
            return RL.Children[0];
        }
    }
}
