// Stand-in for the phone's Silverlight controls and shapes, which can't be had here: an object model
// with only the members that the app calls. It draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        protected virtual void OnMouseLeftButtonDown(MouseButtonEventArgs e) { }
        protected virtual void OnMouseLeftButtonUp(MouseButtonEventArgs e) { }
        protected virtual void OnMouseMove(MouseEventArgs e) { }

        // The control's own virtual first, then the event's handlers.
        internal override void OnMouse(MouseAction action, MouseEventArgs e)
        {
            if (action == MouseAction.Down) OnMouseLeftButtonDown((MouseButtonEventArgs)e);
            else if (action == MouseAction.Up) OnMouseLeftButtonUp((MouseButtonEventArgs)e);
            else OnMouseMove(e);
            base.OnMouse(action, e);
        }
    }

    public class UserControl : Control
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set { content = value; Join(value); }
        }

        internal override IEnumerable<UIElement> VisualChildren =>
            content == null ? Array.Empty<UIElement>() : new[] { content };
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        internal override IEnumerable<UIElement> VisualChildren => Children;
    }

    public class UIElementCollection : Collection<UIElement>
    {
        readonly Panel owner;

        internal UIElementCollection(Panel owner) { this.owner = owner; }

        /// <summary>
        /// An element that already has a parent is taken in here and only its Parent is moved, in
        /// this stub, unlike Silverlight, which throws InvalidOperationException for an element
        /// that is already the child of another element.
        /// </summary>
        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            owner.Join(item);
        }

        protected override void RemoveItem(int index)
        {
            Leave(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this) Leave(item);
            base.ClearItems();
        }

        void Leave(UIElement item)
        {
            if (!(item is FrameworkElement element) || element.Parent != owner) return;
            bool live = element.Live();
            element.Parent = null;
            if (live) element.Raise(false);
        }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty(typeof(double));
        public static readonly DependencyProperty TopProperty = new DependencyProperty(typeof(double));
        public static readonly DependencyProperty ZIndexProperty = new DependencyProperty(typeof(int));
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; }
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement
    {
        public Brush Fill { get; set; }
    }
}
