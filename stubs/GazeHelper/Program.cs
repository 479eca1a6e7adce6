// Stand-in for the gaze mouse helper that Exe_Awake starts. The real one moves the mouse from an
// eye tracker, a device that is not here; this one moves nothing and only keeps the helper's
// protocol on standard input and output.
using System;

static class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("StartUp");
        // The smoothing value goes back wrapped in '!', the line Exe_Awake stores as Smoothing_Data.
        if (args.Length > 0) Console.WriteLine("!" + args[0] + "!");
        string line;
        while ((line = Console.ReadLine()) != null && line != "exit")
        {
            if (line == "mouse_on") Console.WriteLine("0");
            else if (line == "mouse_off") Console.WriteLine("1");
            else if (line.StartsWith("TotalChange:")) Console.WriteLine("!" + line.Substring("TotalChange:".Length) + "!");
        }
    }
}
