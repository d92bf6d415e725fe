/*
 * Menu item that opens Windows Explorer with the file at RolanConsts.RolanFilePath selected, using
 * the /e,/select, switch.
 */
using System.Diagnostics;
using System.Windows;

namespace RolanPlugin.EmptyRightContext;

public class OpenRolanDir : IEmptyRightContext
{
    public string ItemName => "打开安装目录";

    public object OnClicked()
    {
        var argument = $"/e,/select,{RolanConsts.RolanFilePath}";
        Process.Start(new ProcessStartInfo
        {
            FileName = "explorer.exe",
            Arguments = argument
        });

        return null;
    }
}
