// Stand-in for the MAUI platform host: starts the app on the console and takes typed commands.
var host = new MauiHost.ConsoleHost();
host.Start();
host.Run(Console.In);
