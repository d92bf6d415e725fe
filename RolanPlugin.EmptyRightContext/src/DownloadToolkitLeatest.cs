namespace RolanPlugin.EmptyRightContext;

public class DownloadToolkitLeatest : IEmptyRightContext
{
    public string ItemName => "下载toolkit最新版";

    public object OnClicked()
    {
        var url = "https://downloads.example/toolkit/archive/refs/heads/master.zip";
        // Starts the helper download immediately; the URL window is not shown.
        OpenDownloadView.Run(url);

        return null;
    }
}
