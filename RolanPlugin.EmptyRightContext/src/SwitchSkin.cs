/*
 * Menu item for changing the host skin. It lists the *.skin file names in the host's skin folder
 * and marks the current one. On a new choice it applies that skin and runs restart.bat from the
 * Rolan folder. RolanSkinUtil reaches the host's own skin methods by reflection on the entry
 * assembly's Fly.RolanSkinUtil type.
 */
using RolanPlugin.EmptyRightContext.Views;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace RolanPlugin.EmptyRightContext;

public class SwitchSkin : IEmptyRightContext
{
    public string ItemName => "切换Skin";

    public object OnClicked()
    {
        var dir = RolanSkinUtil.GetSkinsDir();
        // Only file names are offered, so SetSkin receives a bare name rather than a full path.
        var items = Directory.GetFiles(dir, "*.skin").Select(s => Path.GetFileName(s)).ToList();
        var selected = GetSelected();
        ChangeTypeView view = new(items, selected, OnChangeAction);
        view.Title = ItemName;
        view.Owner = Application.Current.MainWindow;
        view.Show();

        return null;
    }

    private string GetSelected()
    {
        return RolanSkinUtil.GetSelectedSkin();
    }

    private void OnChangeAction(string value)
    {
        // Choosing the skin that is already current does nothing, which avoids a needless restart.
        if (GetSelected() == value)
        {
            return;
        }

        RolanSkinUtil.SetSkin(value);

        Process p = new();
        p.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(RolanConsts.RolanFilePath), "restart.bat");
        // The batch file runs without a visible console window.
        p.StartInfo.CreateNoWindow = true;
        p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        p.Start();
    }
}

public class RolanSkinUtil
{
    public static string GetSelectedSkin()
    {
        return InvokeMethodStatic<string>(nameof(GetSelectedSkin), null);
    }

    public static string GetSkinsDir()
    {
        return InvokeMethodStatic<string>(nameof(GetSkinsDir), null);
    }

    public static void SetSkin(string skinFilename)
    {
        InvokeMethodStatic(nameof(SetSkin), new object[] { skinFilename });
    }

    private static T InvokeMethodStatic<T>(string methodName, object[] parameters)
    {
        return (T)InvokeMethodStatic(methodName, parameters);
    }

    private static object InvokeMethodStatic(string methodName, object[] parameters)
    {
        // Methods are looked up by name on the host type, whether static public or static
        // non-public. Invoke passes null as the target because the methods are static.
        Assembly assembly = Assembly.GetEntryAssembly();
        Type type = assembly.GetType("Fly.RolanSkinUtil");
        MethodInfo method =
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        return method.Invoke(null, parameters);
    }
}
