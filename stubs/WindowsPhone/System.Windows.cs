// Stand-in for the phone's Silverlight runtime (System.Windows), which can't be had here: an object
// model with only the members that the app calls. It draws nothing.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Rect
    {
        public Rect(double x, double y, double width, double height)
        {
            Left = x; Top = y; Right = x + width; Bottom = y + height;
        }
        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public class DependencyProperty
    {
        internal DependencyProperty(Type type) { Type = type; }
        internal Type Type { get; }
    }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        // A value of another type than the property's (an int for a double) throws, as the runtime does.
        public void SetValue(DependencyProperty dp, object value)
        {
            if (!dp.Type.IsInstanceOfType(value)) throw new ArgumentException("Value does not fall within the expected range.");
            values[dp] = value;
        }

        // Null where the value was never set.
        public object GetValue(DependencyProperty dp)
        {
            // Unlike Silverlight, which gives the property's default value (0.0 for Canvas.Left
            // and Canvas.Top), this stub gives null, so callers such as Offset and Show must test
            // for it.
            return values.TryGetValue(dp, out var value) ? value : null;
        }
    }

    internal enum MouseAction { Down, Up, Move }

    public class UIElement : DependencyObject
    {
        internal static UIElement Captured;

        public Transform RenderTransform { get; set; }
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseMove;

        public bool CaptureMouse() { Captured = this; return true; }
        public void ReleaseMouseCapture() { if (Captured == this) Captured = null; }

        internal virtual IEnumerable<UIElement> VisualChildren => Array.Empty<UIElement>();

        internal virtual void OnMouse(MouseAction action, MouseEventArgs e)
        {
            if (action == MouseAction.Down) MouseLeftButtonDown?.Invoke(this, (MouseButtonEventArgs)e);
            else if (action == MouseAction.Up) MouseLeftButtonUp?.Invoke(this, (MouseButtonEventArgs)e);
            else MouseMove?.Invoke(this, e);
        }

        // Where this element stands on screen: the sum of Canvas.Left and Canvas.Top up to the root.
        internal Point Offset()
        {
            var at = new Point();
            for (UIElement e = this; e != null; e = (e as FrameworkElement)?.Parent as UIElement)
            {
                at.X += (double)(e.GetValue(Canvas.LeftProperty) ?? 0.0);
                at.Y += (double)(e.GetValue(Canvas.TopProperty) ?? 0.0);
            }
            return at;
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public string Name { get; set; }
        public DependencyObject Parent { get; internal set; }
        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;

        public object FindName(string name)
        {
            // Names are stored only on the component whose XAML was loaded, so FindName on one of
            // its children gives null in this stub, unlike Silverlight, which finds a name from
            // any element in the same XAML namescope.
            return Names.TryGetValue(name, out var element) ? element : null;
        }

        // Loaded, or else Unloaded, on the children first, from a copy, so that what a Loaded handler
        // adds is loaded only once.
        internal void Raise(bool loaded)
        {
            foreach (var child in new List<UIElement>(VisualChildren))
                (child as FrameworkElement)?.Raise(loaded);
            (loaded ? Loaded : Unloaded)?.Invoke(this, new RoutedEventArgs());
        }

        // In the tree under the root visual.
        internal bool Live()
        {
            FrameworkElement top = this;
            while (top.Parent is FrameworkElement parent) top = parent;
            return Application.Current != null && Application.Current.RootVisual == top;
        }

        internal void Join(UIElement child)
        {
            if (!(child is FrameworkElement element)) return;
            element.Parent = this;
            if (element.Live()) element.Raise(true);
        }
    }

    public class Application
    {
        UIElement rootVisual;

        public Application() { Current = this; }

        public static Application Current { get; internal set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Setting the root visual loads the whole tree under it.
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set { rootVisual = value; (value as FrameworkElement)?.Raise(true); }
        }

        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            UnhandledException?.Invoke(this, e);
        }

        // The app's content files ship beside its assembly.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Path.Combine(AppContext.BaseDirectory, uriResource.OriginalString.TrimStart('/'));
            return File.Exists(path) ? new StreamResourceInfo(File.OpenRead(path), null) : null;
        }

        public static StreamResourceInfo GetResourceStream(StreamResourceInfo zipPackageStreamResourceInfo, Uri uriResource)
        {
            using (var zip = new ZipArchive(zipPackageStreamResourceInfo.Stream, ZipArchiveMode.Read, true))
            {
                var entry = zip.GetEntry(uriResource.OriginalString.TrimStart('/'));
                if (entry == null) return null;
                var copy = new MemoryStream();
                using (var s = entry.Open()) s.CopyTo(copy);
                copy.Position = 0;
                return new StreamResourceInfo(copy, null);
            }
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlReader.Load(component, resourceLocator);
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex; Handled = handled;
        }
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}
