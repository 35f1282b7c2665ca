// The start: runs the game with the engine stand-in, reading one command a line from standard input.
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Host.Print();
        string line;
        while (!Application.quit && (line = System.Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Host.Do(line);
        }
    }
}
