using Microsoft.Win32.TaskScheduler;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DrawpForSchool
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Both paths come from the current directory, so the launcher must be started from
                // the folder holding "arc" and "app"; a shortcut with another working folder would
                // load the wrong paths.
                Process.Start("chrome", " --silent-launch --load-and-launch-app=\"" + Environment.CurrentDirectory + "\\arc\"");
                // The five-second pause lets the first app start before the second launch.
                Thread.Sleep(5000);
                Process.Start("chrome", " --silent-launch --load-and-launch-app=\"" + Environment.CurrentDirectory + "\\app\"");
                Thread.Sleep(2000);
                                
                using (TaskService ts = new TaskService())
                {
                    try
                    {
                        // The task is only created when no task with this name exists, so later
                        // runs leave an existing registration unchanged.
                        if (!ts.RootFolder.Tasks.Exists("DrawpUpdator"))
                        {
                            TaskDefinition td = ts.NewTask();
                                td.RegistrationInfo.Description = "Update Drawp For Windows. Mainly App, Archon & Installer Script.";
                                td.Settings.StartWhenAvailable = true;
                                TimeTrigger tt = new TimeTrigger();
                                tt.Repetition.Interval = TimeSpan.FromHours(1);
                            td.Triggers.Add(tt);
                            // The updater lives one folder above the current one and receives that
                            // parent folder as its quoted argument.
                            td.Actions.Add(new ExecAction("\"" + Directory.GetParent(Environment.CurrentDirectory).FullName + "\\Updator.exe\"", "\"" + Directory.GetParent(Environment.CurrentDirectory).FullName + "\"", null));
                            ts.RootFolder.RegisterTaskDefinition("DrawpUpdator", td);
                        }
                    }
                    catch (Exception x)
                    {
                        Console.WriteLine(x);
                        // Waits for a key so the console stays open and the error can be read.
                        Console.ReadLine();
                    }
                }
            }
            catch (Exception x)
            {
                Console.WriteLine(x);
                Console.ReadLine();
            }
        }
    }
}
