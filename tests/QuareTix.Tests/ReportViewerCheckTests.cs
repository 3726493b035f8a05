/*
 * Runs ReportViewerCheck.exe under Mono as a child process, then checks its exit code and the
 * marker file it leaves in a CCCT folder under APPDATA. It does this once from the test's build
 * output and once with the exe copied alone into an empty folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ReportViewerCheckTests
{
    /// <summary>Runs the check as the README does: the stand-in cmd on the PATH, APPDATA set.</summary>
    static int RunCheck(string exe, string appData)
    {
        // UseShellExecute must be false, or the EnvironmentVariables set below do not reach the
        // child.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
        // The repository's stubs folder goes first on PATH, so programs there are found ahead of
        // the system's.
        start.EnvironmentVariables["PATH"] = TestFiles.Repo("stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
        start.EnvironmentVariables["APPDATA"] = appData;
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process check = Process.Start(start))
        {
            check.WaitForExit();
            return check.ExitCode;
        }
    }

    [Fact]
    public void ViewerThatCanBeCreatedGivesOneAndCcctGood()
    {
        string appData = TestFiles.NewFolder();
        // Run from the test's output folder, the check exits with 1 and writes only Ccct_good.txt.
        Assert.Equal(1, RunCheck(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportViewerCheck.exe"), appData));
        Assert.Equal("HKLMM", File.ReadAllText(Path.Combine(appData, "CCCT", "Ccct_good.txt")).Trim());
        Assert.False(File.Exists(Path.Combine(appData, "CCCT", "No_CCCT.txt")));
    }

    [Fact]
    public void MissingViewerAssemblyGivesMinus22AndNoCcct()
    {
        string appData = TestFiles.NewFolder(), alone = TestFiles.NewFolder();
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportViewerCheck.exe"), Path.Combine(alone, "ReportViewerCheck.exe"));
        // Both sides are cut to a byte, so the code matches whether the platform passes -22 whole
        // or only its low byte, 234.
        Assert.Equal(unchecked((byte)-22), (byte)RunCheck(Path.Combine(alone, "ReportViewerCheck.exe"), appData));
        Assert.Equal("DDMP", File.ReadAllText(Path.Combine(appData, "CCCT", "No_CCCT.txt")).Trim());
        Assert.False(File.Exists(Path.Combine(appData, "CCCT", "Ccct_good.txt")));
    }
}
