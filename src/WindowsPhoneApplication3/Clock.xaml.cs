/*
 * Clock control. Its code-behind only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PaperBallPhone;

namespace WindowsPhoneApplication3
{
    public partial class Clock : UserControl
    {
        public Clock()
        {
            InitializeComponent();
        }
    }
}
