/*
 * WPF entry point for running the plugin on its own: Main starts the App, and OnStartup shows the
 * new-item window before base startup runs.
 */
using System;
using System.Windows;

namespace RolanPlugin.EmptyRightContext;

/// <summary>
///     App.xaml 的交互逻辑
/// </summary>
public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        NewItemWithRolanDownloaderView newItem = new();
        newItem.Show();
        base.OnStartup(e);
    }

    [STAThread]
    public static void Main(string[] args)
    {
        App app = new();
        app.Run();
    }
}
