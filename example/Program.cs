// The one start: loads the game's scenes and plays them from commands typed on standard input (see README).
using System;
using System.IO;

Scenes.Start(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "example"));
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        Commands.Run(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("bad command: " + line);
    }
}
