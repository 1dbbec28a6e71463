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
        public bool _isMD;
        public Player P;
        public UIElement PC;

        public BaseUnitUI(Player p, UIElement pa)
        {
            P = p;
            PC = pa;
            // Every instance built this way repositions itself on every rendered frame until it leaves the screen.
            EventHandler u = new EventHandler((s, e) => { UpdateUI(); });
            CompositionTarget.Rendering += u;
            Unloaded += (s, e) => CompositionTarget.Rendering -= u;
        }
        /// <summary>
        /// This form leaves P null and never subscribes UpdateUI.
        /// </summary>
        public BaseUnitUI()
        {
        }
        public virtual void UpdateUI()
        {
            // The clamped point is written back into the player, so the model itself stays in the
            // zone, not only the drawn position.
            this.P.P = R(this.P.P);
            SetValue(Canvas.LeftProperty, P.P.X);
            SetValue(Canvas.TopProperty, P.P.Y);
            // A larger Y draws on top. Y is truncated to an int.
            SetValue(Canvas.ZIndexProperty,(int) P.P.Y);

        }

        public Point R(Point p)
        {
            // Clamping applies only to home units, and only in edit mode.
            if (Globals.EditMode && this.P.IsHomeTeam)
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
            if(Globals.EditMode && this.P.IsHomeTeam)
            {
                _isMD = true;
                // Capture keeps moves arriving even after the finger leaves the control.
                CaptureMouse();
            }
            base.OnMouseLeftButtonDown(e);
        }
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Runs for every unit, including ones that never captured.
            _isMD = false;
            ReleaseMouseCapture();
            base.OnMouseLeftButtonUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_isMD)
            {
                // Points are taken relative to PC. A null PC gives root-relative points.
                MyMM(e.GetPosition(this.PC));
            }
            base.OnMouseMove(e);
        }
        protected virtual void MyMM(Point p)
        {
        }
    }
}
