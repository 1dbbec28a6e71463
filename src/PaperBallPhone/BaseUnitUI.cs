using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PaperBall;

namespace PaperBallPhone
{
    public class BaseUnitUI : UserControl
    {
        public bool _isMouseDown;
        public Player Player;
        public UIElement Container;

        public BaseUnitUI(Player p, UIElement pa)
        {
            Player = p;
            Container = pa;
            // Every instance built this way repositions itself on every rendered frame until it leaves the screen.
            EventHandler u = new EventHandler((s, e) => { UpdateUI(); });
            CompositionTarget.Rendering += u;
            Unloaded += (s, e) => CompositionTarget.Rendering -= u;
        }
        /// <summary>
        /// This form leaves Player null and never subscribes UpdateUI.
        /// </summary>
        public BaseUnitUI()
        {
        }
        public virtual void UpdateUI()
        {
            // The clamped point is written back into the player, so the model itself stays in the
            // zone, not only the drawn position.
            this.Player.P = ClampToZone(this.Player.P);
            SetValue(Canvas.LeftProperty, Player.P.X);
            SetValue(Canvas.TopProperty, Player.P.Y);
            // A larger Y draws on top. Y is truncated to an int.
            SetValue(Canvas.ZIndexProperty,(int) Player.P.Y);

        }

        public Point ClampToZone(Point p)
        {
            // Clamping applies only to home units, and only in edit mode.
            if (Globals.EditMode && this.Player.IsHomeTeam)
            {
                // The zone is 400 by 400: X from 400 behind the line of scrimmage to the line, Y
                // from 100 to 500. For example, a line at 800 gives X 400 to 800.
                Rect r = new Rect(Globals.LineOfScrimmage - 400, 100, 400, 400);
                if (p.X > r.Right) p.X = r.Right; if (p.X < r.Left) p.X = r.Left;
                if (p.Y > r.Bottom) p.Y = r.Bottom; if (p.Y < r.Top) p.Y = r.Top;
            }
            return p;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if(Globals.EditMode && this.Player.IsHomeTeam)
            {
                _isMouseDown = true;
                // Capture keeps moves arriving even after the finger leaves the control.
                CaptureMouse();
            }
            base.OnMouseLeftButtonDown(e);
        }
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Runs for every unit, including ones that never captured.
            _isMouseDown = false;
            ReleaseMouseCapture();
            base.OnMouseLeftButtonUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                // Points are taken relative to Container. A null Container gives root-relative
                // points.
                OnDrag(e.GetPosition(this.Container));
            }
            base.OnMouseMove(e);
        }
        protected virtual void OnDrag(Point p)
        {
        }
    }
}
