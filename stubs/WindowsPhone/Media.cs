// Stand-in for the phone's Silverlight media, input, resources, threading and navigation types,
// which can't be had here: only the members that the app calls. It draws nothing.
using System.Collections.Generic;
using System.IO;

namespace System.Windows.Media
{
    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        /// <summary>
        /// Color can only be set through the constructor in this stub, while the Silverlight
        /// property is settable.
        /// </summary>
        public Color Color { get; }
    }

    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public class Transform
    {
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
    }

    public static class CompositionTarget
    {
        public static event EventHandler Rendering;

        internal static void Render() { Rendering?.Invoke(null, EventArgs.Empty); }
        internal static void Reset() { Rendering = null; }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        readonly Point screen;

        internal MouseEventArgs(Point screen) { this.screen = screen; }

        // The screen point less the element's offset on screen; for null, the screen point.
        public Point GetPosition(UIElement relativeTo)
        {
            Point offset = relativeTo == null ? new Point() : relativeTo.Offset();
            return new Point(screen.X - offset.X, screen.Y - offset.Y);
        }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point screen) : base(screen) { }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream, string contentType)
        {
            Stream = stream; ContentType = contentType;
        }
        public Stream Stream { get; }
        public string ContentType { get; }
    }
}

namespace System.Windows.Threading
{
    // Runs on the phone's clock, which the stand-in phone advances by 1/60 s a frame.
    public class DispatcherTimer
    {
        static readonly List<DispatcherTimer> started = new List<DispatcherTimer>();
        static long frames;
        double due;

        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        static double Now => frames / 60.0;

        public void Start()
        {
            due = Now + Interval.TotalSeconds;
            if (!started.Contains(this)) started.Add(this);
        }

        public void Stop() { started.Remove(this); }

        /// <summary>
        /// Each frame ticks a started timer once for every interval that has come due, so a 0.5 s
        /// Interval ticks on every 30th frame and an interval shorter than a frame ticks more than
        /// once in one frame.
        /// </summary>
        internal static void Frame()
        {
            frames++;
            foreach (var timer in started.ToArray())
                while (timer.due <= Now)
                {
                    timer.due += timer.Interval.TotalSeconds;
                    timer.Tick?.Invoke(timer, EventArgs.Empty);
                }
        }

        internal static void Reset() { started.Clear(); frames = 0; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri) { Content = content; Uri = uri; }
        public object Content { get; }
        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
}

namespace System.Windows.Ink
{
    // Placeholder: the app imports this namespace and uses none of it.
    public static class InkPlaceholder { }
}

namespace System.Windows.Media.Animation
{
    // Placeholder: the app imports this namespace and uses none of it.
    public static class AnimationPlaceholder { }
}
