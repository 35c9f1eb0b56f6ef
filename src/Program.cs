/*
 * Starts CommanderCenter.exe from a subfolder of the current directory with an elevation request,
 * but only if no process by that name is running, then starts mu.exe; each started process gets
 * below-normal priority.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Control
{
 class Program
 {
  static void Main(string[] args)
  {
   string directory = Environment.CurrentDirectory;

   // Double Open Check
   bool isOpen = CheckProcessName("CommanderCenter");

   if (!isOpen)
   {
    // Open CommanderCenter.exe
    OpenExeAsAdministrator(directory + "\\CommanderCenter\\CommanderCenter.exe");
   }

   // Open mu.exe
   OpenExe("mu.exe");
  }

  static void OpenExe(string path)
  {
   Process p = new Process();
   // A relative path such as "mu.exe" is resolved against the current directory, and a missing
   // file is skipped silently.
   if (File.Exists(path))
   {
    p.StartInfo.FileName = path;
    p.Start();
    p.PriorityClass = ProcessPriorityClass.BelowNormal;
   }
  }

  static void OpenExeAsAdministrator(string filePath)
  {
   if (File.Exists(filePath))
   {
    // The runas verb needs UseShellExecute; any failure, including a declined elevation prompt, is
    // ignored so mu.exe still starts.
    try
    {
     // Open as Administrator
     ProcessStartInfo psi = new ProcessStartInfo
     {
      FileName = filePath,
      UseShellExecute = true,
      WorkingDirectory = Path.GetDirectoryName(filePath),
      Verb = "runas"
     };

     Process p = new Process()
     {
      StartInfo = psi
     };

     if (p.Start())
     {
      p.PriorityClass = ProcessPriorityClass.BelowNormal;
     }
    }
    catch (Exception)
    {
    }
   }
  }

  static bool CheckProcessName(string name)
  {
   Process[] processes = Process.GetProcesses();

   foreach (Process process in processes)
   {
    // This is an exact, case-sensitive match on the process name, which has no ".exe" extension.
    if (process.ProcessName == name)
    {
     return true;
    }
   }

   return false;
  }
 }
}
