using System.IO;
using System.Linq;
using System.Windows;
using PaperBall;
using PaperBallPhone;
using PaperBallPhone2;
using StandInPhone;
using WindowsPhoneApplication3;
using Xunit;

// The app's state is static (Globals, CompositionTarget), so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PaperBall.Tests
{
    // Each test starts the app on the stand-in phone, as the program's start does.
    public abstract class PhoneTest
    {
        protected readonly StringWriter Output = new StringWriter();
        protected readonly Phone Phone;

        protected PhoneTest()
        {
            Phone = new Phone(Output);
            Phone.Start(() => new App().RootFrame);
        }

        protected string Show()
        {
            Output.GetStringBuilder().Clear();
            Phone.Do("show");
            return Output.ToString();
        }

        protected T Find<T>(int n = 1) where T : UIElement
        {
            return (T)Phone.Find(typeof(T).Name, n);
        }

        protected Player HomeLead => Phone.Screen().OfType<QuarterBackUI>().First(u => u.Player.IsHomeTeam).Player;
        protected Player AwayLead => Phone.Screen().OfType<QuarterBackUI>().First(u => !u.Player.IsHomeTeam).Player;

        // From the start page to the game page.
        protected void NewGame()
        {
            Phone.Do("tap MessageBoxPurple");
            Phone.Do("tap MessageBoxPurple");
        }

        // The referee sets up a play, "Run Play" starts it.
        protected void RunPlay()
        {
            Phone.Do("tap Referee");
            Phone.Do("tap MessageBoxPurple");
        }

        // Places the ball carrier and renders one frame; gives what the referee then says.
        protected string EndPlayAt(double x, double y)
        {
            HomeLead.P = new Point(x, y);
            Phone.Do("frames 1");
            return Find<Referee>().Text;
        }
    }
}
