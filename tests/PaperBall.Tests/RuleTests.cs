/*
 * Checks the rules that the job tests rest on: Helper's XML copy and file reads, the default
 * play's layout, CopyPlay's mirroring, the playbook's random pick, Physics' driving and collision
 * push, the setup zone's clamp, tackles, and the referee's first downs, turnovers and touchdowns.
 * Tests that need a game reach it through PhoneTest's NewGame and RunPlay, then place players
 * directly and render a single frame. The setup zone with the line at 900 is X 500..900, Y
 * 100..500, and ten field units count as a yard.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using PaperBallPhone;
using Xunit;

namespace PaperBall.Tests
{
    // The rules that the jobs rest on.
    public class RuleTests : PhoneTest
    {
        [Fact]
        public void HelperCopiesThroughXmlAndReadsTheAppsFiles()
        {
            var player = new Player { P = new Point(10, 20), A = 30, UI = 24, IsHomeTeam = true };
            // Clone goes through XML, so a distinct object with the same P, A, UI and IsHomeTeam
            // must come back.
            var copy = Helper<Player>.Clone(player);
            Assert.NotSame(player, copy);
            Assert.Equal((player.P, player.A, player.UI, player.IsHomeTeam), (copy.P, copy.A, copy.UI, copy.IsHomeTeam));

            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var entry = archive.CreateEntry("Data/player.xml").Open())
                new XmlSerializer(typeof(Player)).Serialize(entry, player);
            // Rewound to the start before each read, since writing leaves the stream at its end.
            zip.Position = 0;
            Assert.Equal(player.P, Helper<Player>.GetZipObject("Data/player.xml", zip).P);
            zip.Position = 0;
            Assert.Throws<NullReferenceException>(() => Helper<Player>.GetZipObject("Data/missing.xml", zip));

            // Data/Play must be found among the app's files and be 44 bytes long.
            Assert.Equal(44, Helper.GetStream("Data/Play").Length);
        }

        [Fact]
        public void TheDefaultPlayIsElevenPlayersInsideTheZoneQuarterbackFirst()
        {
            var play = Play.DefaultPlay;
            Assert.Equal(11, play.Count);
            // The quarterback comes first with UI 24; the other ten have UI 0.
            Assert.Equal(new[] { 24 }, play.Take(1).Select(p => p.UI));
            Assert.All(play.Skip(1), p => Assert.Equal(0, p.UI));
            // All eleven face angle 90, which Physics drives toward larger X, and stand in X
            // -400..0, Y 100..500, the setup zone measured from a line at X 0.
            Assert.All(play, p => Assert.True(p.P.X <= 0 && p.P.X >= -400 && p.P.Y >= 100 && p.P.Y <= 500 && p.A == 90));
            Assert.Equal(5, play.Count(p => p.P.X == 0));
            var ph = new Physics();
            ph.AddRange(play);
            // IsHit of a player with itself is false, so comparing each player with all of them,
            // itself included, finds only true overlaps.
            Assert.DoesNotContain(ph, p1 => ph.Any(p2 => ph.IsHit(p1, p2)));
        }

        [Fact]
        public void CopyPlayMirrorsTheAwaySideAndUndoesItselfForTheHomeSide()
        {
            var play = new Play { new Player { P = new Point(-30, 200), A = 80, F = 5 } };
            // Away side: X is mirrored about the offset, 1000 - (-30) = 1030, the angle becomes
            // 360 - 80 = 280, F is kept, and IsHomeTeam is false.
            var away = play.CopyPlay(1000, false)[0];
            Assert.Equal((new Point(1030, 200), 280.0, 5.0, false), (away.P, away.A, away.F, away.IsHomeTeam));
            // Home side: X only moves by the offset, so +1000 and then -1000 give back -30, and
            // the angle stays 80.
            var back = play.CopyPlay(1000, true).CopyPlay(-1000, true)[0];
            Assert.Equal((play[0].P, 80.0, true), (back.P, back.A, back.IsHomeTeam));
        }

        [Fact]
        public void ThePlaybookPicksEveryPlay()
        {
            var second = new Play();
            var book = new PlayBook { new Play(), second };
            // 300 picks of two plays; if picks are uniform, the chance of never drawing the second
            // is 1 in 2^300.
            Assert.Contains(Enumerable.Range(0, 300).Select(i => book.GetRandomPlay()), p => p == second);
        }

        [Fact]
        public void PhysicsDrivesAlongTheAngleAndPushesOverlapsApart()
        {
            var right = new Player { P = new Point(0, 0), A = 90 };
            var up = new Player { P = new Point(500, 500), A = 0, F = 4 };
            var ph = new Physics { right, up };
            ph.ApplyDriveForces();
            // In one step, right, with F left at 0, still moves 3 along X, and up, with F 4, moves
            // 2 toward smaller Y.
            Assert.Equal(3, right.P.X, 6);
            Assert.Equal(0, right.P.Y, 6);
            Assert.Equal(498, up.P.Y, 6);
            Assert.False(ph.IsHit(right, right));

            var a = new Player { P = new Point(0, 0) };
            var b = new Player { P = new Point(50, 0) };
            ph = new Physics { a, b };
            // Centres 50 apart overlap; one ResolveCollisions pushes each 20 outward, to -20 and
            // 70, which are 90 apart and no longer overlapping.
            Assert.True(ph.IsHit(a, b));
            ph.ResolveCollisions();
            Assert.Equal(-20, a.P.X, 6);
            Assert.Equal(70, b.P.X, 6);
            Assert.False(ph.IsHit(a, b));
        }

        [Fact]
        public void TheSetupZoneHoldsHomePlayersWhileEditing()
        {
            NewGame();
            Phone.Do("tap Referee");
            var home = Find<FBPlayerUI>(1);
            // An inside point is kept; points outside are clamped on each axis, so (2000, -50)
            // goes to (900, 100) and (0, 900) to (500, 500).
            Assert.Equal(new Point(700, 300), home.ClampToZone(new Point(700, 300)));
            Assert.Equal(new Point(900, 100), home.ClampToZone(new Point(2000, -50)));
            Assert.Equal(new Point(500, 500), home.ClampToZone(new Point(0, 900)));
            var away = Find<FBPlayerUI>(11);
            // Away players are never clamped, and with EditMode off neither are home players.
            Assert.Equal(new Point(2000, -50), away.ClampToZone(new Point(2000, -50)));
            Globals.EditMode = false;
            Assert.Equal(new Point(2000, -50), home.ClampToZone(new Point(2000, -50)));
        }

        [Fact]
        public void OnlyAnOpponentOverlappingTheBallCarrierTackles()
        {
            NewGame();
            Phone.Do("tap Referee");
            var game = Find<FootballGamePage>();
            Assert.False(game.IsTackled());
            // A team-mate overlapping the carrier is no tackle; only the away lead placed 10 to
            // his left counts.
            Find<FBPlayerUI>(1).Player.P = new Point(HomeLead.P.X + 10, HomeLead.P.Y);
            Assert.False(game.IsTackled());
            AwayLead.P = new Point(HomeLead.P.X - 10, HomeLead.P.Y);
            Assert.True(game.IsTackled());
        }

        [Fact]
        public void ATackleEndsThePlay()
        {
            NewGame();
            RunPlay();
            HomeLead.P = new Point(950, 300);
            // Fifty apart at the same Y, which the physics test shows is an overlap, so the next
            // frame ends the play on a tackle.
            AwayLead.P = new Point(1000, 300);
            Phone.Do("frames 1");
            Assert.StartsWith("Down!\nDown 2\n", Find<WindowsPhoneApplication3.Referee>().Text);
        }

        [Fact]
        public void TenYardsGiveAFirstDown()
        {
            NewGame();
            RunPlay();
            // X 1000 is 100 past the line at 900, that is 10 yards, enough for a first down.
            Assert.Equal("First Down!\nDown 1\n10 yards to go\nGreen 0\nPurple 0", EndPlayAt(1000, 50));
        }

        [Fact]
        public void AFifthDownTurnsTheBallOver()
        {
            NewGame();
            for (int down = 1; down < 4; down++)
            {
                RunPlay();
                EndPlayAt(905, 50);
            }
            RunPlay();
            // After three plays ending at X 905, a fourth play ending there gives Turn Over and a
            // fresh Down 1.
            Assert.StartsWith("Turn Over\nDown 1\n", EndPlayAt(905, 50));
            Phone.Do("tap Referee");
            // After the turnover, the away lead again stands 90 + 150 past the line when the
            // referee sets up the next play.
            Assert.Equal(Globals.LineOfScrimmage + 90 + 150, AwayLead.P.X);
        }

        [Fact]
        public void ATouchdownScoresSevenAndGivesTheOtherSideTheBall()
        {
            NewGame();
            RunPlay();
            // X 1400 counts as a touchdown: Green scores 7, and the line moves to 800 for the
            // other side's ball.
            Assert.Equal("Touch Down!\nDown 1\n10 yards to go\nGreen 7\nPurple 0", EndPlayAt(1400, 300));
            Assert.Equal(800, Globals.LineOfScrimmage);
        }
    }
}
