using System;

/// <summary>
/// The start: loads the scene named on the command line (Star by default) and plays it from the
/// events typed on standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Star");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Host.Run(line));
        }
    }
}
