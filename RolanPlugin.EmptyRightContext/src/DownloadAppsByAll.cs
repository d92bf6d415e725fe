/*
 * Collects the launch arguments of every app whose path contains AppLoader, writes them one per
 * line to a fresh temporary file, and starts the loader with that file's path so it gets the whole
 * list at once.
 */
namespace RolanPlugin.EmptyRightContext
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;

    class DownloadAppsByAll : IEmptyRightContext
    {
        public string ItemName => "下载apps（所有）";

        public object OnClicked()
        {
            // Lowercasing both sides makes the match ignore case, so a path ending in
            // apploader.exe is still picked.
            var shortcutArguments = RolanConsts.GetAllApps().FindAll(m => m.Path.ToLower().Contains("AppLoader".ToLower()))
                                                            .Select(s => s.Arguments);

            var tempFile = Path.GetTempFileName();
            File.WriteAllLines(tempFile, shortcutArguments, Encoding.UTF8);

            using var p = new Process();
            p.StartInfo.FileName = RolanConsts.AppLoaderFilePathReal;
            // The quotes keep a temp path containing spaces as one argument.
            p.StartInfo.Arguments = "\"" + tempFile + "\"";
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(RolanConsts.AppLoaderFilePathReal);
            p.StartInfo.Verb = "runas";
            p.Start();

            return null;
        }
    }
}
