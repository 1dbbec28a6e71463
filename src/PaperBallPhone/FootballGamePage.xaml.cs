/*
 * Runs a football match. The referee box starts each play, and the user edits their formation.
 * Pressing Run Play lets the frame loop drive both teams until a touchdown, until the carrier
 * leaves the Y range, or until the carrier is tackled; then downs, possession and score are
 * updated. The user's relative formation is kept in _cleanPlay, and each run is added to the
 * playbook the opponent draws from. A ten-second timer counts _secL down, and when it reaches zero
 * the next referee click returns to the start page.
 */
#region

using System;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using PaperBall;
using WindowsPhoneApplication3;

#endregion

namespace PaperBallPhone
    {
    public partial class FootballGamePage
        {
        /// <summary>
        /// Points for the green (home) side, as printed by the referee; _poA holds the purple
        /// side's points.
        /// </summary>
        int _poH;
        int _poA;
        Play _pl1;
        Play _pl2;
        /// <summary>
        /// True while a play runs; the frame loop clears it each frame and sets it again only if
        /// the play continues.
        /// </summary>
        bool isPlayPending;

        public FootballGamePage()
            {
            InitializeComponent();
            // Seeds the playbook with the default play, so GetRandomPlay has a play to pick before
            // any run.
            _playBook.Add(Play.DefaultPlay.CopyPlay(0, true));
            _dt.Interval = TimeSpan.FromSeconds(10);
            // While _secL is positive, each tick removes the timer child at index _secL and counts
            // down; 28 ticks of 10 seconds bring _secL to zero.
            _dt.Tick += (s, e) =>
                {
                    if (_secL > 0)
                        {
                        ucTimer.LayoutRoot.Children.RemoveAt(_secL);
                        }
                    _secL--;
                };
            _dt.Start();
            LayoutRoot.Children.Add(_phC);
            _phC
                .Children
                .Add(new FieldCamera(_ph, _ball));

            ShowReferee("Ready! Set! Go!");

            CompositionTarget.Rendering += CompositionTarget_Rendering;
            // Leaving the page, by the referee or the Back key, stops its frames and its clock.
            Unloaded += (s, e) =>
                {
                    CompositionTarget.Rendering -= CompositionTarget_Rendering;
                    _dt.Stop();
                };
            }


        void ShowReferee(string s)
            {
            // Yards gained in this series are the pixel distance from _lFromDown divided by 10,
            // with the sign flipped for the away side. For home, with _lFromDown at 900 and the
            // line at 950, -5 plus 10 shows 5 yards to go.
            int ySp = (int) (_lFromDown - Globals.LineOfScrimmage)/10;
            if (!_posH)
                {
                ySp *= -1;
                }

            var referee = new Referee
                {
                    Text = s + "\nDown " + _d + "\n" + (ySp + 10) + " yards to go" + "\nGreen " + _poH + "\nPurple "
                           + _poA
                };
            referee.Clicked += referee_Clicked;
            LayoutRoot.Children.Add(referee);
            }

        void referee_Clicked(object s, EventArgs e)
            {
            // Once the clock has run out, the game ends here; otherwise the next play is set up.
            if (_secL < 1)
                {
                Globals.SwitchPage(new StartPage());
                }
            else
                {
                SetUpPlay();
                }
            }


        void SetUpPlay()
            {
            var runPlay = new MessageBoxPurple
                {
                    Text = "Run Play"
                };
            runPlay.Clicked += runPlay_Clicked;
            canvasRunPlayPlaceHolder.Children.Add(runPlay);
            Globals.EditMode = true;
            isPlayPending = true;
            // Places the user's play at the line of scrimmage and a mirrored random playbook play
            // 90 units beyond it.
            _pl1 = _cleanPlay.CopyPlay(Globals.LineOfScrimmage, true);
            _pl2 = _playBook.GetRandomPlay().CopyPlay(Globals.LineOfScrimmage + 90, false);
            _ph = new Physics();
            _ph.AddRange(_pl1);
            _ph.AddRange(_pl2);

            // The first player of the side in possession carries the ball, and its X becomes the
            // line of scrimmage while the play runs.
            _ball = _posH ? _pl1[0] : _pl2[0];
            _pC = _pl2[0];

            _phC.Children.Clear();
            _phC.Children.Add(new FieldCamera(_ph, _ball));
            }


        void runPlay_Clicked(object s, EventArgs e)
            {
            // Subtracting the line turns the edited play back into a relative one. It is kept for
            // the next play and added to the playbook, so the opponent may use it later.
            _cleanPlay = _pl1.CopyPlay(-Globals.LineOfScrimmage, true);
            _playBook.Add(_cleanPlay.CopyPlay(0, true));
            Globals.EditMode = false;

            // Both first players get 30 percent more drive for this run.
            _pl2[0].F *= 1.3;
            _pl1[0].F *= 1.3;
            }

        void CompositionTarget_Rendering(object s, EventArgs e)
            {
            // Collisions are resolved on every frame, in edit mode too, but drive forces apply
            // only while a play runs.
            _ph.ResolveCollisions();
            if (!Globals.EditMode && isPlayPending)
                {
                _ph.ApplyDriveForces();
                Globals.LineOfScrimmage = (int) _ball.P.X;
                isPlayPending = false;
                // Home scores once the ball passes X 1350; away scores once it goes below 150.
                if (_posH && Globals.LineOfScrimmage > 1350
                    || !_posH && Globals.LineOfScrimmage < 150)
                    {
                    TD();
                    }
                else if (_ball.P.Y < 100 || _ball.P.Y > 500 || IsTackled())
                    {
                    // A play ends when the ball leaves Y 100 to 500 or touches an opposing player.
                    // For home, with _lFromDown at 900 and the line at 1010, ySp is 11, which is a
                    // first down.
                    int ySp = (int) (Globals.LineOfScrimmage - _lFromDown)/10;
                    if (!_posH)
                        {
                        ySp *= -1;
                        }
                    // 10 yards or more, which is 100 pixels or more, is a first down.
                    if (ySp >= 10)
                        {
                        FD();
                        }
                    else
                        {
                        // After a fourth down the ball changes hands.
                        _d++;
                        if (_d > 4)
                            {
                            TO();
                            }
                        else
                            {
                            ShowReferee("Down!");
                            }
                        }
                    if (_secL < 1)
                        {
                        // A tie shows You Lose.
                        string Wm = _poH > _poA
                                        ? "You Win"
                                        : "You Lose";
                        LayoutRoot.Children.Add(new MessageYellow {Text = Wm});
                        }
                    }
                else
                    {
                    isPlayPending = true;
                    }
                }

            Thread.Sleep(1);
            }

        void TD()
            {
            // A touchdown scores 7, restarts the play at X 800 and hands the ball to the other
            // side.
            if (_posH)
                {
                _poH += 7;
                }
            else
                {
                _poA += 7;
                }
            Globals.LineOfScrimmage = 800;
            _lFromDown = Globals.LineOfScrimmage;
            _posH = !_posH;
            _d = 1;
            ShowReferee("Touch Down!");
            }

        void TO()
            {
            // The other side takes the ball where the play ended.
            _posH = !_posH;
            _lFromDown = Globals.LineOfScrimmage;
            _d = 1;
            ShowReferee("Turn Over");
            }

        void FD()
            {
            _lFromDown = Globals.LineOfScrimmage;
            _d = 1;
            ShowReferee("First Down!");
            }

        public bool IsTackled()
            {
            // True when the carrier overlaps any player of the other team.
            foreach (Player p in _ph.Where(p => p.IsHomeTeam != _ball.IsHomeTeam)
                .Where(p => _ph.IsHit(_ball, p)))
                {
                return true;
                }

            return false;
            }

        #region Variables

        /// <summary>
        /// X where the current series began; the yards shown and the first-down rule are measured
        /// from it.
        /// </summary>
        double _lFromDown = 900;
        int _d = 1;
        PlayBook _playBook = new PlayBook();
        Play _cleanPlay = Play.DefaultPlay.CopyPlay(0, true);
        readonly Canvas _phC = new Canvas();
        /// <summary>
        /// Timer ticks left before the game ends.
        /// </summary>
        int _secL = 28;
        /// <summary>
        /// True while the home side has the ball.
        /// </summary>
        bool _posH = true;
        Physics _ph = new Physics();

        Player _ball = new Player();
        Player _pC = new Player();

        readonly System.Windows.Threading.DispatcherTimer _dt =
            new System.Windows.Threading.DispatcherTimer();

        #endregion
        }
    }
