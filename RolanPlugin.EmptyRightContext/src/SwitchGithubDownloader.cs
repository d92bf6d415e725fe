/*
 * Menu item that lets the user pick the GitHub download site, fastgit, ghproxy or github, in a
 * ChangeTypeView. The choice is stored as the GithubSite app setting in the configuration file of
 * the AppLoader executable that OpenConfig resolves.
 */
using RolanPlugin.EmptyRightContext.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Configuration;
using System.Windows.Documents;

namespace RolanPlugin.EmptyRightContext;

public class SwitchGithubDownloader : IEmptyRightContext
{
    public string ItemName => "切换GitHub下载站";

    public object OnClicked()
    {
        var items = new List<string>() { "fastgit", "ghproxy", "github" };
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
        // Without a GithubSite key, the first choice, fastgit, is shown as selected.
        var selected = "fastgit";

        if (config.AppSettings.Settings.AllKeys.Contains("GithubSite"))
        {
            selected = config.AppSettings.Settings["GithubSite"].Value;
        }
        return selected;
    }

    private void OnChangeAction(string value)
    {
        var config = OpenConfig();

        // Adding the key first lets the indexer below find it; Save then writes the file.
        if (!config.AppSettings.Settings.AllKeys.Contains("GithubSite"))
        {
            config.AppSettings.Settings.Add("GithubSite", "fastgit");
        }

        config.AppSettings.Settings["GithubSite"].Value = value;
        config.Save();
    }

    private System.Configuration.Configuration OpenConfig()
    {
        var path = RolanConsts.AppLoaderFilePath;
        var dir = System.IO.Path.GetDirectoryName(RolanConsts.RolanFilePath);
        // The %rolan% placeholder is replaced by the Rolan folder before OpenExeConfiguration
        // loads that executable's configuration.
        path = path.Replace("%rolan%", dir);
        return System.Configuration.ConfigurationManager.OpenExeConfiguration(path);
    }
}
