using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace SimplesNET
{
    /// <summary>
    /// Starting and finding the product's processes.
    /// </summary>
    public static class HelperProcess
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private const int SW_RESTORE = 9;

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private static bool IsAdministrator()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        private static Process Start(ProcessStartInfo info, out string error)
        {
            error = string.Empty;
            try
            {
                return Process.Start(info);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Starts the program with administrator rights: on Windows without them the shell asks
        /// for elevation, otherwise the process simply starts. Null (and error) when it fails.
        /// </summary>
        public static Process CreateElevatedProcessRunAs(string fileName, string arguments, out string error)
        {
            var info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false };
            if (IsWindows && !IsAdministrator())
            {
                info.UseShellExecute = true;
                info.Verb = "runas";
            }
            return Start(info, out error);
        }

        /// <summary>
        /// Starts the program as a plain child of this process (it keeps this process's rights).
        /// Null (and error) when it fails.
        /// </summary>
        public static Process CreateUnElevatedProcess(string fileName, string arguments, out string error)
        {
            return Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }, out error);
        }

        /// <summary>
        /// True when a process of one of the names runs from the given folder (or its file cannot
        /// be read, so it may).
        /// </summary>
        public static bool IsRunedAnyProcess(string path, IEnumerable<string> names)
        {
            foreach (string name in names)
            {
                foreach (Process process in Process.GetProcessesByName(name))
                {
                    string file = null;
                    try
                    {
                        file = process.MainModule.FileName;
                    }
                    catch (Exception)
                    {
                    }
                    if (file == null || string.IsNullOrEmpty(path) || file.StartsWith(path, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Another running instance of this program, or null.
        /// </summary>
        public static Process GetMineProcess()
        {
            Process current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).FirstOrDefault(p => p.Id != current.Id);
        }

        /// <summary>
        /// Restores the main window of the process and brings it to the front. False when there
        /// is none or the desktop cannot do it (no user32 here).
        /// </summary>
        public static bool ActivateProcess(Process process)
        {
            try
            {
                IntPtr handle = process == null ? IntPtr.Zero : process.MainWindowHandle;
                if (handle == IntPtr.Zero)
                    return false;
                ShowWindow(handle, SW_RESTORE);
                return SetForegroundWindow(handle);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The user signed in at the machine's console ("DOMAIN\user"). False when it cannot be
        /// read (no WMI here).
        /// </summary>
        public static bool GetUserCurrentTerminal(out string userName)
        {
            userName = string.Empty;
            try
            {
                userName = ReadConsoleUser();
            }
            catch (Exception)
            {
            }
            return !string.IsNullOrEmpty(userName);
        }

        private static string ReadConsoleUser()
        {
            using (var searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem"))
            {
                foreach (ManagementObject system in searcher.Get())
                    return system["UserName"] as string;
            }
            return null;
        }
    }
}
