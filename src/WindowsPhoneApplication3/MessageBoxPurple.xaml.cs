/*
 * A purple message box. Text maps to the inner text block. A left-button press raises Clicked and
 * then removes the box from a Panel parent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace WindowsPhoneApplication3
{
    public partial class MessageBoxPurple : UserControl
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
        public event EventHandler Clicked;
        public MessageBoxPurple()
        {
            InitializeComponent();
            MouseLeftButtonDown += new MouseButtonEventHandler(ArrowBoxLeft_MouseLeftButtonDown);
        }

        private void ArrowBoxLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicked is raised before removal, so handlers still see the box attached. The sender
            // is the box and the event args are null.
            if (Clicked != null)
                Clicked(this, null);
            if (this.Parent is Panel)
                (this.Parent as Panel).Children.Remove(this);
        }
    }
}
