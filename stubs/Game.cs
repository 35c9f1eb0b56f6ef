// Stand-in for CommanderCenter.exe and mu.exe: waits for its input to end, then prints its priority and folder.
using System.Diagnostics;
System.Console.In.ReadToEnd();
System.Console.WriteLine(Process.GetCurrentProcess().PriorityClass + " in " + System.Environment.CurrentDirectory);
