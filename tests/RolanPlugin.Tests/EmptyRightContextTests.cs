/*
 * Tests the plug-in's empty-area items by pointing RolanConsts at a fresh temporary folder holding
 * copies of AppLoader.exe and explorer.exe from the stubs folder, clicking an item, and reading
 * the log file that the started program writes in that folder. The constructor prepares the folder
 * before each test and Dispose deletes it afterwards. Tests that swap RolanConsts delegates or
 * PATH rely on the serialized runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using RolanPlugin.EmptyRightContext;
using Xunit;

// RolanConsts is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RolanPlugin.Tests;

/// <summary>
/// Clicks the plug-in's empty-area items as the launcher does: RolanConsts is set first, then an
/// item is created and clicked. The programs that the items start are the stand-ins in stubs/,
/// copied into a temporary launcher folder, where they log what they were given.
/// </summary>
public class EmptyRightContextTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own random folder name;
    /// the folder itself is created in the constructor.
    /// </summary>
    private readonly string rolanDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public EmptyRightContextTests()
    {
        // Walks up from the test binary's folder until a parent contains stubs; past the drive
        // root GetDirectoryName returns null and Path.Combine throws.
        var root = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
        Directory.CreateDirectory(rolanDir);
        foreach (var stub in new[] { "AppLoader.exe", "explorer.exe" })
            File.Copy(Path.Combine(root, "stubs", stub), Path.Combine(rolanDir, stub));
        RolanConsts.RolanFilePath = Path.Combine(rolanDir, "Rolan.exe");
        RolanConsts.AppLoaderFilePath = "%rolan%\\AppLoader.exe";
    }

    public void Dispose() => Directory.Delete(rolanDir, true);

    [Fact]
    public void AppLoaderFilePathRealPutsTheLauncherFolderInPlaceOfRolan()
    {
        // With rolanDir "/tmp/x", the expected result is "/tmp/x\apps.dat", so a backslash must be
        // inserted after the folder.
        RolanConsts.AppLoaderFilePath = "%rolan%apps.dat";

        Assert.Equal(rolanDir + "\\apps.dat", RolanConsts.AppLoaderFilePathReal);
    }

    /// <summary>
    /// Each row holds the item to click, the text expected after the path on the log's first line,
    /// and the URLs expected in order.
    /// </summary>
    public static IEnumerable<object[]> AppLoaderItems => new[]
    {
        new object[] { new DownloadAppsByCurrentTab(), "", new[] { "https://a/1.zip", "https://a/3.zip" } },
        new object[] { new DownloadAppsByAll(), "", new[] { "https://a/1.zip", "https://a/3.zip", "https://b/1.zip" } },
        new object[] { new ReinitAppsByCurrentTab(), " /reinitFile:true", new[] { "https://a/1.zip", "https://a/3.zip" } },
    };

    [Theory, MemberData(nameof(AppLoaderItems))]
    public void AppLoaderGetsAFileOfTheArgumentsOfTheAppLoaderApps(IEmptyRightContext item, string switches, string[] urls)
    {
        // Only the notepad row is expected to be left out; the other tab's upper-case row appears
        // only when all apps are used.
        var currentTab = new List<AppInfo>
        {
            new AppInfo { Path = "%rolan%\\AppLoader.exe", Arguments = "https://a/1.zip" },
            new AppInfo { Path = "C:\\Tools\\notepad.exe", Arguments = "readme.txt" },
            new AppInfo { Path = "D:\\apploader\\app.exe", Arguments = "https://a/3.zip" },
        };
        var otherTab = new List<AppInfo>
        {
            new AppInfo { Path = "%rolan%\\APPLOADER.exe", Arguments = "https://b/1.zip" },
            new AppInfo { Path = "C:\\Tools\\7z.exe", Arguments = "x" },
        };
        RolanConsts.GetCurrentApps = () => currentTab;
        RolanConsts.GetAllApps = () => currentTab.Concat(otherTab).ToList();

        item.OnClicked();

        // One header line plus one line per URL, so the current-tab rows wait for 3 lines.
        var log = WaitForLog("AppLoader.log", urls.Length + 1);
        // The header is "AppLoader", one path token with no whitespace, then exactly the switches;
        // with empty switches the path must end the line.
        Assert.Matches("^AppLoader \\S+" + Regex.Escape(switches) + "$", log[0]);
        Assert.Equal(urls, log.Skip(1));
    }

    [Fact]
    public void KillAppLoaderEndsTheRunningAppLoader()
    {
        // A copy of /bin/sleep named AppLoader gives a 60-second process with that name, so this
        // test needs a Unix system.
        var appLoader = Path.Combine(rolanDir, "AppLoader");
        File.Copy("/bin/sleep", appLoader);
        using var process = Process.Start(appLoader, "60");

        new KillAppLoaderProcess().OnClicked();

        Assert.True(process.WaitForExit(10000));
    }

    [Fact]
    public void UpdateIconsCallsTheLaunchersDelegateOnlyWhenItIsSet()
    {
        var calls = 0;
        // The second click, with the delegate null, must neither throw nor count, so calls ends at
        // 1.
        RolanConsts.UpdateCurrentTabAppIcons = () => calls++;
        new UpdateCurrentTabAppIcons().OnClicked();
        RolanConsts.UpdateCurrentTabAppIcons = null;
        new UpdateCurrentTabAppIcons().OnClicked();

        Assert.Equal(1, calls);
    }

    [Fact]
    public void OpenRolanDirSelectsTheLauncherInExplorer()
    {
        var path = Environment.GetEnvironmentVariable("PATH");
        // Putting the folder first in PATH makes an "explorer" lookup find the copied program;
        // finally restores PATH even if the click throws.
        Environment.SetEnvironmentVariable("PATH", rolanDir + Path.PathSeparator + path);
        try
        {
            new OpenRolanDir().OnClicked();
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }

        Assert.Equal(new[] { "explorer /e,/select," + RolanConsts.RolanFilePath }, WaitForLog("explorer.log", 1));
    }

    /// <summary>
    /// The items start their program and return at once, so the log is read once it has the lines.
    /// </summary>
    private string[] WaitForLog(string name, int lines)
    {
        var log = Path.Combine(rolanDir, name);
        // Polls up to 100 times at 100 ms, about 10 seconds, then reads anyway, so a missing log
        // throws FileNotFoundException.
        for (var i = 0; i < 100 && !(File.Exists(log) && File.ReadAllLines(log).Length >= lines); i++) Thread.Sleep(100);
        return File.ReadAllLines(log);
    }
}
