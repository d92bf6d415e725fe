/*
 * Window for typing a URL to download. Enter or the button trims and checks the text, then Run
 * starts the AppLoader executable in download-only mode, and the window closes. Escape or the
 * close button dismisses the window, and dragging the background moves it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;

namespace RolanPlugin.EmptyRightContext;

/// <summary>
///     Interaction logic for OpenDownloadView.xaml
/// </summary>
public partial class OpenDownloadView : Window
{
    public OpenDownloadView()
    {
        InitializeComponent();
        tbUrl.Focus();
    }

    private void OpenDownloadView_OnLoaded(object sender, RoutedEventArgs e)
    {
        tbUrl.Focus();
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Return)
        {
            // Button_Click ignores its arguments, so nulls are passed.
            Button_Click(null, null);
        }
        else if (e.Key == Key.Escape)
        {
            Close();
        }
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void Window_MouseMove(object sender, MouseEventArgs e)
    {
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            if (e.OriginalSource is TextBox || e.OriginalSource is RichTextBox) return;
            DragMove();
        }
    }

    #region mine

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        var url = tbUrl.Text.Trim();

        if (string.IsNullOrWhiteSpace(url))
        {
            MessageBox.Show("Url不能为空");
            return;
        }

        Run(url);
        // The window closes even if Run failed, after its message box is dismissed.
        Close();
    }

    /// <summary>
    /// Public and static so that menu items can start a download without this window; a start
    /// failure is shown in a message box.
    /// </summary>
    public static void Run(string url)
    {
        try
        {
            using Process p = new();
            p.StartInfo.FileName = RolanConsts.AppLoaderFilePathReal;
            // Quotes inside the URL become %22, so the URL stays one quoted argument; for example
            // a"b is passed as "a%22b" /onlyDownload:true. A null URL yields an empty quoted
            // argument.
            p.StartInfo.Arguments = $"\"{url?.Replace("\"", "%22")}\" /onlyDownload:true";
            // The working directory is the folder that holds the executable.
            p.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(RolanConsts.AppLoaderFilePathReal);
            p.Start();
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message);
        }
    }

    #endregion
}
