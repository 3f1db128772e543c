using System;
using System.Globalization;

// Loads the first scene, then plays one command a line from standard input until it ends.
static class Program
{
    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Game.Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Game.Run(line);
        }
    }
}
