// The console host: plays Unity's part for the game. It reads commands, one a line, from the file
// given as its argument or from standard input, runs the frames and prints what the player would
// see and hear (see README.md for the commands).
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        var host = new GameHost();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            host.Execute(line);
        }
        return 0;
    }
}
