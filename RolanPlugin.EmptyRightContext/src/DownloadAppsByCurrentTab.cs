namespace RolanPlugin.EmptyRightContext
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;

    class DownloadAppsByCurrentTab : IEmptyRightContext
    {
        public string ItemName => "下载apps（当前页）";

        public object OnClicked()
        {
            var shortcutArguments = RolanConsts.GetCurrentApps().FindAll(m => m.Path.ToLower().Contains("AppLoader".ToLower()))
                                                                .Select(s => s.Arguments);

            var tempFile = Path.GetTempFileName();
            File.WriteAllLines(tempFile, shortcutArguments, Encoding.UTF8);

            using var p = new Process();
            p.StartInfo.FileName = RolanConsts.AppLoaderFilePathReal;
            p.StartInfo.Arguments = "\"" + tempFile + "\"";
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(RolanConsts.AppLoaderFilePathReal);
            p.StartInfo.Verb = "runas";
            // Start does not wait, and disposing the Process object at method end leaves the
            // launched loader running.
            p.Start();

            return null;
        }
    }
}
