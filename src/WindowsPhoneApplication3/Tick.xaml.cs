/*
 * Code-behind for the Tick control; it only loads its XAML.
 */
#region

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

#endregion

namespace WindowsPhoneApplication3
    {
    public partial class Tick
        {
        public Tick()
            {
            InitializeComponent();
            }
        }
    }
