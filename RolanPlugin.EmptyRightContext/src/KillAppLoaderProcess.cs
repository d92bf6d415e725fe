/*
 * Menu item that kills every running process named apploader, compared in lower case. The scan
 * runs on a thread-pool task, so OnClicked returns null at once, and an exception from one process
 * is ignored so the scan goes on.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace RolanPlugin.EmptyRightContext;

public class KillAppLoaderProcess : IEmptyRightContext
{
    public string ItemName => "kill apploader";

    public object OnClicked()
    {
        Task.Run(() =>
        {
            Process[] processes = Process.GetProcesses();

            foreach (Process process in processes)
                try
                {
                    if (process.ProcessName.ToLower() == "apploader")
                    {
                        process.Kill();
                    }
                }
                catch (Exception)
                {
                }
        });

        return null;
    }
}
