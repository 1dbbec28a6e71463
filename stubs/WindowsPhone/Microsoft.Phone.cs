// Stand-in for the phone's Microsoft.Phone assembly, which can't be had here: only the members that
// the app calls. It draws nothing.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone
{
    // Placeholder: the app imports this namespace and uses none of it.
    public static class PhonePlaceholder { }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : UserControl
    {
        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;

        // Creates the page class of the XAML at that path and makes it the frame's content.
        public bool Navigate(Uri source)
        {
            object page = XamlReader.CreatePage(Application.Current.GetType().Assembly, source);
            if (page == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source));
                return false;
            }
            Content = (UIElement)page;
            Navigated?.Invoke(this, new NavigationEventArgs(page, source));
            return true;
        }
    }

    public class PhoneApplicationPage : UserControl
    {
        protected virtual void OnBackKeyPress(CancelEventArgs e) { }

        internal void PressBack(CancelEventArgs e) { OnBackKeyPress(e); }
    }
}

namespace Microsoft.Phone.Shell
{
    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }
}
