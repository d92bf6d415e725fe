// Stand-in for the launcher, the Windows program that loads this plug-in and can't be had here.
// It does the launcher's part and no more: it assigns RolanConsts, creates each IEmptyRightContext
// class of the plug-in, lists their ItemName and clicks the items whose numbers it reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RolanPlugin;

namespace Launcher
{
    class Program
    {
        /// <summary>
        /// Launcher.exe PLUGIN TABS: PLUGIN is the plug-in assembly; TABS holds one app a line, its
        /// tab, path and arguments separated by tabs, and the first line's tab is the current tab.
        /// </summary>
        static void Main(string[] args)
        {
            var apps = File.ReadAllLines(args[1]).Select(line => line.Split('\t')).Where(fields => fields.Length == 3)
                           .Select(fields => (Tab: fields[0], App: new AppInfo { Path = fields[1], Arguments = fields[2] }))
                           .ToList();
            var currentTab = apps[0].Tab;
            Func<List<AppInfo>> getCurrentApps = () => apps.Where(a => a.Tab == currentTab).Select(a => a.App).ToList();

            RolanConsts.RolanFilePath = Assembly.GetEntryAssembly().Location;
            RolanConsts.AppLoaderFilePath = "%rolan%\\AppLoader.exe";
            RolanConsts.GetAllApps = () => apps.Select(a => a.App).ToList();
            RolanConsts.GetCurrentApps = getCurrentApps;
            RolanConsts.AddApp = (file, arguments) => apps.Add((currentTab, new AppInfo { Path = file, Arguments = arguments }));
            RolanConsts.UpdateCurrentTabAppIcons = () => getCurrentApps().ForEach(a => Console.WriteLine("icon: " + a.Path));

            var items = new List<IEmptyRightContext>();
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(args[0]).GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (var type in types)
            {
                try
                {
                    if (typeof(IEmptyRightContext).IsAssignableFrom(type) && !type.IsAbstract)
                        items.Add((IEmptyRightContext)Activator.CreateInstance(type));
                }
                catch (Exception)
                {
                    // A class that needs what this machine lacks (WPF under Mono) is left out.
                }
            }

            for (var i = 0; i < items.Count; i++)
                Console.WriteLine($"{i + 1}. {items[i].ItemName}");

            string choice;
            while ((choice = Console.ReadLine()) != null)
            {
                try
                {
                    items[int.Parse(choice) - 1].OnClicked();
                }
                catch (Exception e)
                {
                    Console.WriteLine($"{choice}: {e.GetType().Name}: {e.Message}");
                }
            }
        }
    }
}
