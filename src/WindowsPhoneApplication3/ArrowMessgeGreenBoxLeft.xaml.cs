/*
 * A message box that shows Text through txtMessage and removes itself from its parent panel when
 * pressed.
 */
#region

using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace WindowsPhoneApplication3
    {
    public partial class ArrowMessgeGreenBoxLeft
        {
        public string Text
            {
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
            }

        public ArrowMessgeGreenBoxLeft()
            {
            InitializeComponent();
            MouseLeftButtonDown += ArrowBoxLeft_MouseLeftButtonDown;
            }

        private void ArrowBoxLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
            // Only a Panel parent is handled; otherwise the tap does nothing.
            if (Parent is Panel)
                {
                (Parent as Panel).Children.Remove(this);
                }
            }
        }
    }
