// Stand-in for the phone itself, which can't be had here: it starts the app, renders frames, runs its
// timers and passes touches and the Back key, printing the screen as text. It draws nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Phone.Controls;

namespace StandInPhone
{
    public class Phone
    {
        readonly TextWriter output;

        public Phone(TextWriter output) { this.output = output; }

        public bool Closed { get; private set; }

        // Each start begins as a new process would: no Rendering handler, timer or capture is left.
        public void Start(Func<PhoneApplicationFrame> launch)
        {
            CompositionTarget.Reset();
            DispatcherTimer.Reset();
            UIElement.Captured = null;
            Application.Current = null;
            Closed = false;
            Guard(() => launch().Navigate(new Uri("/MainPage.xaml", UriKind.Relative)));
        }

        // The program's start: one command a line until the input ends or the app closes.
        public int Run(Func<PhoneApplicationFrame> launch, TextReader input)
        {
            try
            {
                Start(launch);
                string line;
                while (!Closed && (line = input.ReadLine()) != null) Do(line);
                return 0;
            }
            catch (Exception ex)
            {
                output.WriteLine(ex);
                return 1;
            }
        }

        public void Do(string command)
        {
            string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            switch (words[0])
            {
                case "show": Show(); break;
                case "tap":
                case "drag": Touch(words); break;
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0; i--)
                        Guard(() => { CompositionTarget.Render(); DispatcherTimer.Frame(); });
                    break;
                case "back": Back(); break;
                default: output.WriteLine("unknown command: " + command); break;
            }
        }

        // The visual tree from the root visual, in tree order.
        public IEnumerable<UIElement> Screen()
        {
            return Walk(Application.Current.RootVisual, 0).Select(e => e.Element);
        }

        static IEnumerable<(UIElement Element, int Depth)> Walk(UIElement element, int depth)
        {
            yield return (element, depth);
            foreach (var child in element.VisualChildren)
                foreach (var below in Walk(child, depth + 1)) yield return below;
        }

        public UIElement Find(string target, int n = 1)
        {
            return Screen().Where(e => (e as FrameworkElement)?.Name == target || e.GetType().Name == target)
                .Skip(n - 1).FirstOrDefault();
        }

        void Touch(string[] words)
        {
            bool drag = words[0] == "drag";
            int n = words.Length > (drag ? 4 : 2) ? int.Parse(words[2]) : 1;
            var target = Find(words[1], n);
            if (target == null)
            {
                output.WriteLine("no element on screen: " + words[1] + " " + n);
                return;
            }
            Point at = target.Offset();
            Guard(() =>
            {
                Route(target, MouseAction.Down, new MouseButtonEventArgs(at));
                if (drag)
                {
                    at = new Point(Number(words[words.Length - 2]), Number(words[words.Length - 1]));
                    Route(UIElement.Captured ?? target, MouseAction.Move, new MouseEventArgs(at));
                }
                Route(UIElement.Captured ?? target, MouseAction.Up, new MouseButtonEventArgs(at));
            });
        }

        // Mouse events bubble from the element up through its parents.
        static void Route(UIElement target, MouseAction action, MouseEventArgs e)
        {
            // This stub passes the event to every element up to the root and never looks at a
            // Handled flag, unlike Silverlight, which stops calling ordinary handlers on the
            // parents once a handler sets Handled.
            for (var element = target; element != null; element = (element as FrameworkElement)?.Parent as UIElement)
                element.OnMouse(action, e);
        }

        void Back()
        {
            var e = new CancelEventArgs();
            var page = ((PhoneApplicationFrame)Application.Current.RootVisual).Content as PhoneApplicationPage;
            Guard(() => page?.PressBack(e));
            // When the page does not cancel, this stub always closes the app, unlike a real phone,
            // which first goes back through the frame's back stack and closes the app only from
            // its first page.
            if (e.Cancel) return;
            Closed = true;
            output.WriteLine("the app has closed");
        }

        // An exception out of the app's code goes to Application.UnhandledException; unhandled, it ends the run.
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
                Application.Current?.RaiseUnhandledException(e);
                if (!e.Handled) throw;
            }
        }

        void Show()
        {
            foreach (var (element, depth) in Walk(Application.Current.RootVisual, 0))
            {
                var line = new StringBuilder(new string(' ', 2 * depth)).Append(element.GetType().Name);
                if (element is FrameworkElement named && named.Name != null) line.Append(' ').Append(named.Name);
                string text = (element as TextBlock)?.Text ?? (element as TextBox)?.Text;
                if (text != null) line.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                if (element.GetValue(Canvas.LeftProperty) is double left) line.Append(" left=").Append(Format(left));
                if (element.GetValue(Canvas.TopProperty) is double top) line.Append(" top=").Append(Format(top));
                if (element.RenderTransform is RotateTransform turn) line.Append(" angle=").Append(Format(turn.Angle));
                output.WriteLine(line);
            }
        }

        static string Format(double value) => value.ToString("0.#", CultureInfo.InvariantCulture);
        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
    }
}
