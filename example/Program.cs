// The example host: plays the game on the stand-in engine, one command a line on standard input.
// Usage: dotnet run --project example [-- --save DIR]
using System;

static class Program
{
    static void Main(string[] args)
    {
        var save = Array.IndexOf(args, "--save");
        Host.Start(save >= 0 && save + 1 < args.Length ? args[save + 1] : null);
        Console.WriteLine(Host.Usage);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            var report = Host.Run(line);
            if (report != "") Console.WriteLine(report);
        }
    }
}
