/*
 * Hosts the game inside the phone page. When the page loads, it adds the shared root canvas and
 * shows the start page. The back key returns to the start page from any other page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using WindowsPhoneApplication3;
using PaperBall;
using PaperBallPhone;
namespace PaperBallPhone2
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.LayoutRoot.Children.Add(Globals.GetRoot());
            Globals.SwitchPage(new StartPage());
        }
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Leaving e.Cancel false on the start page lets the default back behaviour run.
            if (Globals.CurrentPage() is StartPage) return;
            PaperBall.Globals.SwitchPage(new PaperBallPhone.StartPage());
            // Cancelling keeps the phone on this page after the start page has been restored.
            e.Cancel = true;
        }
    }
}
