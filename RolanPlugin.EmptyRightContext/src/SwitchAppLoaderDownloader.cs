/*
 * Menu item that lets the user pick AppLoader's download method, webclient or 迅雷, in a
 * ChangeTypeView. The choice is read from and written to the DownloadType app setting in the
 * configuration file of the AppLoader executable that OpenConfig resolves.
 */
using RolanPlugin.EmptyRightContext.Views;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;

namespace RolanPlugin.EmptyRightContext;

public class SwitchAppLoaderDownloader : IEmptyRightContext
{
    public string ItemName => "切换AppLoader下载器";

    public object OnClicked()
    {
        var items = new List<string>() { "webclient", "迅雷" };
        var selected = GetSelected();
        ChangeTypeView view = new(items, selected, OnChangeAction);
        view.Title = ItemName;
        view.Owner = Application.Current.MainWindow;
        view.Show();

        return null;
    }

    private string GetSelected()
    {
        var config = OpenConfig();
        // A missing key falls back to webclient, which matches the value the key is seeded with in
        // OnChangeAction.
        var selected = "webclient";

        if (config.AppSettings.Settings.AllKeys.Contains("DownloadType"))
        {
            selected = config.AppSettings.Settings["DownloadType"].Value;
        }
        return selected;
    }

    private void OnChangeAction(string value)
    {
        var config = OpenConfig();

        // The key must exist before its Value can be set; the seeded default is overwritten at
        // once.
        if (!config.AppSettings.Settings.AllKeys.Contains("DownloadType"))
        {
            config.AppSettings.Settings.Add("DownloadType", "webclient");
        }

        config.AppSettings.Settings["DownloadType"].Value = value;
        config.Save();
    }

    private System.Configuration.Configuration OpenConfig()
    {
        var path = RolanConsts.AppLoaderFilePath;
        var dir = System.IO.Path.GetDirectoryName(RolanConsts.RolanFilePath);
        // RolanConsts.AppLoaderFilePath may hold a %rolan% placeholder, which is replaced here
        // with the folder containing the Rolan file.
        path = path.Replace("%rolan%", dir);
        return System.Configuration.ConfigurationManager.OpenExeConfiguration(path);
    }
}
