/*
 * The host: it does the engine's part for the scripts. It loads the start scene, then reads one
 * command a line from standard input until quit or the end of input.
 */
using System;
using System.Globalization;

public static class Program
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Commands.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}
