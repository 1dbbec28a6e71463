using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PaperBall;

namespace PaperBallPhone
{
    public partial class FieldCamera : UserControl
    {
        Physics _ph = new Physics();
        Canvas _arrows = new Canvas();
        /// <summary>
        /// Starts at the line of scrimmage as read when this control is built.
        /// </summary>
        Int32 cam = Globals.LineOfScrimmage;
        public FieldCamera()
        {
            InitializeComponent(); 
        }
        public FieldCamera(Physics ph, Player ball)
        {
            InitializeComponent();
            _ph = ph;

            LayoutRoot.Children.Add(_arrows);

            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
            Unloaded += (s, e) => CompositionTarget.Rendering -= CompositionTarget_Rendering;
            this.MouseMove += new MouseEventHandler(FieldCamera_MouseMove);

            foreach (Player p in _ph)
            {
                // Arrows live in the _arrows canvas, so their ZIndex orders them only among
                // themselves.
                if (p.IsHomeTeam) _arrows.Children.Add(new ArrowUI(p, this));
                    switch (p.UI)
                {

                    case 0:
                        LayoutRoot.Children.Add(new FBPlayerUI(p, this));
                        break;
                    // UI code 24 selects the quarterback visual. Every other code gets the
                    // standard player.
                    case 24:
                        LayoutRoot.Children.Add(new QuarterBackUI(p, this));
                        break;
                    default:
                        LayoutRoot.Children.Add(new FBPlayerUI(p, this));
                        break;
                }
              
                
            }
            LayoutRoot.Children.Add(new BallUI(ball));
        }
        void CompositionTarget_Rendering(object s, EventArgs e)
        {
            // Eases toward the line of scrimmage by 5 per frame. For example, a gap of 100 closes in
            // 20 frames.
            if (cam < Globals.LineOfScrimmage) cam += 5;
            if (cam > Globals.LineOfScrimmage) cam -= 5;

            // Both steps can run in one frame; the snap stops a remaining gap under 5 from going
            // back and forth.
            if (Math.Abs(cam - Globals.LineOfScrimmage) < 5) cam = Globals.LineOfScrimmage;

            // Shifts the field so that X = cam appears 400 px from the left edge.
            SetValue(Canvas.LeftProperty, (double) (- cam + 400));
        }
        void FieldCamera_MouseMove(object s, MouseEventArgs e)
        {
            // Outside edit mode, moving over the field sets the angle of the first player only.
            if (_ph.Count > 0 && !Globals.EditMode)
                _ph[0].A = Physics.FindAngle(_ph[0].P, e.GetPosition(this));
        }
    }
}
