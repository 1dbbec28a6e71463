/*
 * Draws the ball. The Player form lets the base class position it each frame. The parameterless
 * form only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PaperBall;
using Microsoft.Phone.Shell;

namespace PaperBallPhone
{
    public partial class BallUI : BaseUnitUI
    {
        public BallUI(Player p)
            : base(p, null)
        {
            InitializeComponent();
        }
        public BallUI()
        {
            InitializeComponent();
        }


    }
}
