/*
 * Menu item that opens the download URL window, owned by the host main window and centred on
 * screen.
 */
using System.Windows;

namespace RolanPlugin.EmptyRightContext;

public class OpenDownload : IEmptyRightContext
{
    public string ItemName => "下载器";

    public object OnClicked()
    {
        OpenDownloadView view = new();
        view.Owner = Application.Current.MainWindow;
        view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        view.Show();

        return null;
    }
}
