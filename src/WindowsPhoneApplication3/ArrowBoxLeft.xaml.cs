/*
 * A message box that can be tapped away. Text reads and writes the inner text block. A left-button
 * press removes the box from its parent. A parent that is not a Panel leaves the box in place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace WindowsPhoneApplication3
{
    public partial class ArrowBoxLeft : UserControl
    {
        public string Text
        {
            get 
            {
                return txtMessage.Text;
            }
            set
            {
                txtMessage.Text = value;
            }
        }

        public ArrowBoxLeft()
        {
            InitializeComponent();
            MouseLeftButtonDown += new MouseButtonEventHandler(ArrowBoxLeft_MouseLeftButtonDown);
        }

        private void ArrowBoxLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Removing itself from the Panel's children is the only thing a tap does. There is no
            // event for the caller.
            if (this.Parent is Panel)
                (this.Parent as Panel).Children.Remove(this);
        }
    }
}
