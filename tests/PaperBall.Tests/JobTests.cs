using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PaperBall;
using PaperBallPhone;
using WindowsPhoneApplication3;
using Xunit;

namespace PaperBall.Tests
{
    // One test a job of ../shared/JOBS.md, driven through the stand-in phone.
    public class JobTests : PhoneTest
    {
        [Fact]
        public void StartShowsTheStartPageWhoseDemoMovesBothSides()
        {
            Assert.Contains("StartPage", Show());
            Point home = HomeLead.P, away = AwayLead.P;
            // One rendered frame must already move the home lead right and the away lead left,
            // before any tap.
            Phone.Do("frames 1");
            Assert.True(HomeLead.P.X > home.X);
            Assert.True(AwayLead.P.X < away.X);
        }

        [Fact]
        public void AboutOpensAndItsBoxReturnsToTheStartPage()
        {
            // Taken before the tap, so the check below concerns the player of the start page that
            // was left, not what HomeLead would find on the screen later.
            Player demo = HomeLead;
            Phone.Do("tap txtAbout");
            Assert.Contains("About", Show());
            Phone.Do("tap MessageBoxPurple");
            Assert.NotNull(Find<StartPage>());
            Assert.Null(Find<About>());
            // The demo of the start page that was left no longer steps.
            Point at = demo.P;
            Phone.Do("frames 1");
            Assert.Equal(at, demo.P);
        }

        [Fact]
        public void NewGameGoesThroughInstructionsToTheReferee()
        {
            // The same box name leads on through both pages: the first tap on the start page opens
            // Instructions, the second starts the game.
            Phone.Do("tap MessageBoxPurple");
            Assert.NotNull(Find<Instructions>());
            Phone.Do("tap MessageBoxPurple");
            // Show quotes the text and writes its line breaks as \n, so the referee's five lines
            // appear as one quoted string in the dump.
            Assert.Contains("TextBlock txtMessage \"Ready! Set! Go!\\nDown 1\\n10 yards to go\\nGreen 0\\nPurple 0\"", Show());
        }

        [Fact]
        public void TappingTheRefereeSetsUpAPlay()
        {
            NewGame();
            Phone.Do("tap Referee");
            var players = Phone.Screen().OfType<BaseUnitUI>().Where(u => u is FBPlayerUI || u is QuarterBackUI).Select(u => u.Player).ToList();
            // 22 is both sides of eleven, the size of Play.DefaultPlay.
            Assert.Equal(22, players.Count);
            Assert.All(players.Where(p => p.IsHomeTeam), p => Assert.True(p.P.X <= Globals.LineOfScrimmage));
            // With the line at 900, the away lead must stand at 900 + 90 + 150 = 1140.
            Assert.Equal(Globals.LineOfScrimmage + 90 + 150, AwayLead.P.X);
            Assert.Equal("Run Play", Find<MessageBoxPurple>().Text);
            Assert.True(Globals.EditMode);
        }

        [Fact]
        public void DraggingEditsTheHomeFormationInsideTheZone()
        {
            NewGame();
            Phone.Do("tap Referee");
            Phone.Do("frames 1");
            // The field is shown from X 500 (Globals.LineOfScrimmage - 400) at the screen's left edge.
            Phone.Do("drag FBPlayerUI 1 300 250");
            // Screen X 300 plus the field's left edge at 500 gives field X 800; Y 250 lies inside
            // the zone and is kept.
            Assert.Equal(new Point(800, 250), Find<FBPlayerUI>(1).Player.P);
            // Screen (600, -50) is field (1100, -50), outside the setup zone, so it ends at the
            // zone's corner (900, 100).
            Phone.Do("drag FBPlayerUI 1 600 -50");
            Assert.Equal(new Point(900, 100), Find<FBPlayerUI>(1).Player.P);
            Phone.Do("drag ArrowUI 1 250 100");
            Assert.Equal(0, Find<ArrowUI>(1).Player.A, 6);
            // The eleventh FBPlayerUI is an away player, whom a setup drag must leave where he
            // stands.
            Point away = Find<FBPlayerUI>(11).Player.P;
            Phone.Do("drag FBPlayerUI 11 300 250");
            Assert.False(Find<FBPlayerUI>(11).Player.IsHomeTeam);
            Assert.Equal(away, Find<FBPlayerUI>(11).Player.P);
        }

        [Fact]
        public void RunPlayEndsEditingAndMovesThePlayers()
        {
            NewGame();
            RunPlay();
            Assert.False(Globals.EditMode);
            Assert.Null(Find<MessageBoxPurple>());
            // Running the play sets both leads' F to 6 * 1.3, compared to six decimal places.
            Assert.Equal(6 * 1.3, HomeLead.F, 6);
            Assert.Equal(6 * 1.3, AwayLead.F, 6);
            double x = HomeLead.P.X;
            Phone.Do("frames 10");
            Assert.True(HomeLead.P.X > x);
            // Ten frames later the line of scrimmage equals the home lead's X truncated to an int.
            Assert.Equal((int)HomeLead.P.X, Globals.LineOfScrimmage);
            // The camera's Canvas.Left must end above 400 - 900, the value at which the field
            // starts at X 500 on screen.
            Assert.True((double)Find<FieldCamera>().GetValue(Canvas.LeftProperty) > 400 - 900);
        }

        [Fact]
        public void ATouchOverTheFieldSteersTheLeadPlayer()
        {
            NewGame();
            RunPlay();
            Phone.Do("frames 1");
            double left = (double)Find<FieldCamera>().GetValue(Canvas.LeftProperty);
            // Screen X is field X plus the camera's Canvas.Left, so this drag ends straight above
            // the home lead at screen Y 0 and must turn him to angle 0, the angle that Physics
            // drives toward smaller Y.
            Phone.Do("drag FieldCamera " + (HomeLead.P.X + left) + " 0");
            Assert.Equal(0, HomeLead.A, 6);
        }

        [Fact]
        public void BallCarrierOutOfBoundsEndsThePlayWithTheNextDown()
        {
            NewGame();
            RunPlay();
            // X 950 is 50 past the line at 900 and Y 50 lies outside the zone's Y 100..500; the
            // referee counts 50 as 5 yards.
            Assert.Equal("Down!\nDown 2\n5 yards to go\nGreen 0\nPurple 0", EndPlayAt(950, 50));
        }

        [Fact]
        public void TheClockRunsOutAndTheGameEnds()
        {
            NewGame();
            Phone.Do("tap Referee");
            Phone.Do("frames 600");
            // 600 frames must leave 27 Tick elements, and 16200 more, 16800 in all, none, while
            // the Clock stays on screen.
            Assert.Equal(27, Phone.Screen().OfType<Tick>().Count());
            Phone.Do("frames 16200");
            Assert.Empty(Phone.Screen().OfType<Tick>());
            Assert.NotNull(Find<Clock>());
            // The tap starts the last play; ending it brings the final MessageYellow, and after
            // that box closes, a Referee tap leads back to the start page.
            Phone.Do("tap MessageBoxPurple");
            EndPlayAt(950, 50);
            Assert.Equal("You Lose", Find<MessageYellow>().Text);
            Phone.Do("tap MessageYellow");
            Assert.Null(Find<MessageYellow>());
            Phone.Do("tap Referee");
            Assert.NotNull(Find<StartPage>());
        }

        [Fact]
        public void BackReturnsToTheStartPageThenClosesTheApp()
        {
            Phone.Do("tap txtAbout");
            Phone.Do("back");
            // The About page cancels Back, since the app stays open and a StartPage is shown
            // again.
            Assert.False(Phone.Closed);
            Assert.NotNull(Find<StartPage>());
            // A play left running no longer moves the line of scrimmage that the start page set.
            NewGame();
            RunPlay();
            Phone.Do("frames 1");
            Phone.Do("back");
            Phone.Do("frames 1");
            Assert.Equal(900, Globals.LineOfScrimmage);
            Phone.Do("back");
            Assert.True(Phone.Closed);
        }

        [Fact]
        public void MessageBoxesShowTheirTextAndCloseWhenTapped()
        {
            UserControl[] boxes =
            {
                new MessageBoxPurple { Text = "purple" }, new Referee { Text = "referee" }, new MessageYellow { Text = "yellow" },
                new ArrowBoxLeft { Text = "left" }, new ArrowMessageBoxDown { Text = "down" }, new ArrowMessgeGreenBoxLeft { Text = "green" }
            };
            bool attachedWhenClicked = true;
            // The handler records whether the box was still in the tree when Clicked fired; &=
            // keeps any single false.
            EventHandler clicked = (s, e) => attachedWhenClicked &= ((FrameworkElement)s).Parent != null;
            ((MessageBoxPurple)boxes[0]).Clicked += clicked;
            ((Referee)boxes[1]).Clicked += clicked;
            foreach (var box in boxes)
            {
                // Added straight to the root, so Show and tap can find each box by its type name.
                Globals.GetRoot().Children.Add(box);
                Assert.Contains("TextBlock txtMessage \"" + box.GetType().GetProperty("Text").GetValue(box) + "\"", Show());
                Phone.Do("tap " + box.GetType().Name);
                // A tap must take the box out of its parent, which leaves Parent null.
                Assert.Null(box.Parent);
            }
            Assert.True(attachedWhenClicked);
        }
    }
}
