// The stand-in phone's console, the program's start: it starts the app and reads the phone's commands
// (show, tap, drag, frames, back) from standard input, one a line.
return new StandInPhone.Phone(System.Console.Out).Run(() => new PaperBallPhone2.App().RootFrame, System.Console.In);
