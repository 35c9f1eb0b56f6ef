/*
 * Runs the built Control.exe under mono from a chosen folder and compares its sorted output lines:
 * two runs in the game folder, whose first run must print two lines and second one, and a run in a
 * fresh temporary folder that must print none.
 */
using System.Diagnostics;
using Xunit;

public class ControlTests
{
 /// <summary>
 /// Climbs four folders up from the test binary folder to reach the repository root.
 /// </summary>
 static string root = Path.GetFullPath(AppContext.BaseDirectory + "../../../../");

 static Process Run(string folder)
 {
  var info = new ProcessStartInfo("mono", root + "src/bin/Debug/net48/Control.exe")
  {
   WorkingDirectory = folder,
   RedirectStandardInput = true,
   RedirectStandardOutput = true
  };
  info.Environment["MONO_IOMAP"] = "all";
  Process p = Process.Start(info)!;
  p.WaitForExit();
  Assert.Equal(0, p.ExitCode);
  return p;
 }

 static string[] Lines(Process p)
 {
  p.StandardInput.Close();
  string[] lines = p.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
  // Sorting makes the assertions independent of the order in which output lines arrive.
  Array.Sort(lines);
  return lines;
 }

 [Fact]
 public void OpensBothBelowNormalAndCommanderCenterOnce()
 {
  string game = root + "game";
  Process first = Run(game), second = Run(game);
  Assert.Equal(new[] { "BelowNormal in " + game }, Lines(second));
  Assert.Equal(new[] { "BelowNormal in " + game, "BelowNormal in " + game + "/CommanderCenter" }, Lines(first));
 }

 [Fact]
 public void MissingFilesStartNothing()
 {
  Assert.Empty(Lines(Run(Directory.CreateTempSubdirectory().FullName)));
 }
}
