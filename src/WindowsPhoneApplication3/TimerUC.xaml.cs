/*
 * Timer control. Its code-behind only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace WindowsPhoneApplication3
{
    public partial class TimerUC : UserControl
    {
        public TimerUC()
        {
            InitializeComponent();
        }
    }
}
