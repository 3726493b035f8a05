using System;
using System.IO;
using Xunit;

// The conversion keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestFiles
{
    /// <summary>A file of the checkout, found upward from the test's folder.</summary>
    public static string Repo(string relative)
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "README.md"))) return Path.Combine(dir.FullName, relative);
        throw new FileNotFoundException(relative);
    }

    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "quaretix-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }
}
