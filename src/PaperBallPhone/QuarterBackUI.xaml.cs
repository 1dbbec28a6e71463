/*
 * Draws the quarterback. FieldCamera creates it for players whose UI value is 24. Colouring and
 * mirroring follow the team, as for other players: home players are green, and away players are
 * purple and flipped horizontally. Dragging moves the unit inside the setup zone.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PaperBall;

namespace PaperBallPhone
{
    public partial class QuarterBackUI : BaseUnitUI
    {
        public QuarterBackUI(Player p, UIElement pa)
            : base(p, pa)
        {
            InitializeComponent();
            ScaleTransform sct = new ScaleTransform();
            sct.ScaleX = -1;
            if (p.IsHomeTeam)
            {
                this.paper.Fill = new SolidColorBrush(Color.FromArgb(255, 120, 220, 170));
            }
            else
            {
                this.paper.Fill = new SolidColorBrush(Color.FromArgb(255, 170, 120, 220));
                // This transform is the only flip; UpdateUI in the base class sets just the canvas
                // position and z-order.
                this.RenderTransform = sct;
            }
        }
        public QuarterBackUI()
        {
            InitializeComponent();
        }
        protected override void OnDrag(Point p)
        {
            // Dragging moves the quarterback, clamped to the setup zone.
            this.Player.P = ClampToZone(p);
        }
    }
}
