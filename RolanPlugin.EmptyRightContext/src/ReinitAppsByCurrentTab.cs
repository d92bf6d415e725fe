namespace RolanPlugin.EmptyRightContext
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;

    class ReinitAppsByCurrentTab : IEmptyRightContext
    {
        public string ItemName => "初始化apps（当前页）";

        public object OnClicked()
        {
            var shortcutArguments = RolanConsts.GetCurrentApps().FindAll(m => m.Path.ToLower().Contains("AppLoader".ToLower()))
                                                                .Select(s => s.Arguments);

            var tempFile = Path.GetTempFileName();
            // Each matching app becomes one line; if none match, the file is still created empty
            // and the loader still starts.
            File.WriteAllLines(tempFile, shortcutArguments, Encoding.UTF8);

            using var p = new Process();
            p.StartInfo.FileName = RolanConsts.AppLoaderFilePathReal;
            p.StartInfo.Arguments = "\"" + tempFile + "\" /reinitFile:true";
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(RolanConsts.AppLoaderFilePathReal);
            p.StartInfo.Verb = "runas";
            p.Start();

            // Null is the click result; the loader keeps running on its own.
            return null;
        }
    }
}
