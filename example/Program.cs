// Starts the game: the scene, then the typed commands from the named file or standard input.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "hair-spa-game");
        Host host = new Host(dataPath);
        Console.WriteLine("Game data in " + dataPath);
        using (TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In)
        {
            host.Run(input);
        }
    }
}
