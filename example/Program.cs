// Starts the first zone: `example` offline, `example --online ID NAME` with that user signed in.
// Each line of standard input is one frame; the report after it is what a player would see.
using System;

bool online = args.Length == 3 && args[0] == "--online";
if (args.Length > 0 && !online)
{
    Console.WriteLine("usage: example [--online ID NAME]");
    return 1;
}
Zone1_Scene.Build(online ? args[1] : null, online ? args[2] : null);
string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
{
    Console.WriteLine($"--- frame {frame}: {line}");
    bool goOn = Zone1_Scene.Run_Line(line);
    Console.Write(Zone1_Scene.Report());
    if (!goOn) { break; }
}
return 0;
