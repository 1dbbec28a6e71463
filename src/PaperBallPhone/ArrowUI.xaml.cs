/*
 * Shows a home player's facing angle as an arrow. Each frame, UpdateUI rotates the control by
 * Player.A and then lets the base class position it. Dragging sets Player.A from the player's
 * position toward the pointer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PaperBall;

namespace PaperBallPhone
{
    public partial class ArrowUI : BaseUnitUI
    {
        public ArrowUI(Player p, UIElement pa)
            : base(p, pa)
        {
            InitializeComponent();
        }

        public override void UpdateUI()
        {
            RotateTransform rt = new RotateTransform();
            rt.Angle = Player.A;
            this.RenderTransform = rt;
            base.UpdateUI();
        }

        protected override void OnDrag(Point p)
        {
            // The pointer point is relative to the container given at construction.
            Player.A = Physics.FindAngle(Player.P, p);
        }
    }
}
