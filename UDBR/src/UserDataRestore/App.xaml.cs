/*
 * Startup detects whether the user is an administrator or power user, claims a named global event
 * to learn whether another restore instance holds it, and reads command-line switches through the
 * parse_for_* helpers. From there it takes one of several paths: relaunch itself elevated with a
 * run counter, run a windowless restore through RestoreUtility, show RestoreMainWindow and ask
 * until an existing backup file is chosen, or defer to the other instance and stop. Every
 * parse_for_* helper lowercases the argument and strips quotes only to test its prefix, then reads
 * the value from the original argument. The waitRestore handle is shared between startup and
 * App_Exit, which signals and disposes it and may start companion executables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using BugSlayerClientNET;
using IxteTo.GuidsDefinitions;
using ProductPathInfo;
using SimplesNET;
using UDBR;
using UserDataRestore.ViewModels;
using UserDataRestore.Views;
using UserDataRestore.Properties;

namespace UserDataRestore
{
	/// <summary>
	/// Логика взаимодействия для App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Set once during startup from the Windows role check and readable by other code through
		/// the class.
		/// </summary>
		public static bool isAdmin = false;
        private EventWaitHandleSecurity _EwhSecurity;
        private EventWaitHandle waitRestore;

        private const string c_cmd_path = "/path:";
        private const string c_cmd_countrun = "/countrun:";
        public const string c_cmd_isadmin = "/isadmin:";
        public const string c_cmd_restutility = "/restutil:";
		public const string c_cmd_restutility_typedata = "/typedata:";
        private const string c_cmd_logpath = "/logpath:";
        /// <summary>
        /// Built lazily and granting "Everyone" full control, so processes of other users and
        /// sessions can open the event under the Global\ name; any failure is swallowed and
        /// whatever was built, possibly null, is returned.
        /// </summary>
        private EventWaitHandleSecurity EwhSecurity
        {
            get
            {
                try
                {
                    if (_EwhSecurity == null)
                    {
                        _EwhSecurity = new EventWaitHandleSecurity();
                        _EwhSecurity.AddAccessRule(new EventWaitHandleAccessRule("Everyone",
                                                                                EventWaitHandleRights.FullControl, AccessControlType.Allow));
                    }
                }
                catch (Exception)
                {
                }
                return _EwhSecurity;
            }
        }
        /// <summary>
        /// Defaults to MCRestore.log in the Personal folder; a /logpath: argument replaces it
        /// before any restore runs.
        /// </summary>
        public static string logpath = Path.Combine(HelperFiles.GetPathByVirtualName(Environment.SpecialFolder.Personal), "MCRestore.log");
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			
			bool isAdminforRestart = false;

			string path = string.Empty;

            // Run counter from /countrun:, starting at 0; a value above 3 stops startup below.
            int countRun = -0;

			uint[] restUtilityType = new uint[]{};
			uint[] restUtilityTypeData = new uint[] { };
		    bool wait_not_Exists;

		    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
			{
				WindowsPrincipal principal = new WindowsPrincipal(identity);
				if (principal.IsInRole(WindowsBuiltInRole.Administrator) || principal.IsInRole(WindowsBuiltInRole.PowerUser))
				{
                    isAdmin = true;
				}
                else
				{
				    isAdmin = false;
				}
			}

			BSClientNET.Activate();

			// Hooked before any Shutdown so every exit path, except a successful elevated
			// relaunch, runs App_Exit.
			Exit += App_Exit;

		    bool otherInstance = false;

            wait_not_Exists = true;
		    // wait_not_Exists receives createdNew: true means this process owns the event, false
		    // means another instance already does; an exception is treated as the latter.
		    try
		    {
                waitRestore = new EventWaitHandle(false, EventResetMode.ManualReset,
              string.Format("Global\\{0}", GUIDS.CLSID_Restore), out wait_not_Exists
            , EwhSecurity);
		        
		    }
		    catch (Exception)
		    {
		        wait_not_Exists = false;
		    }
		    

			if (e.Args != null)
			{
				// Each argument is offered to every parser, so when a switch repeats, the later
				// value wins for path, countrun, isadmin and logpath, while restutil and typedata
				// values accumulate.
				foreach (string arg in e.Args)
				{
					parse_for_path(arg, ref path);
                    parse_for_countRun(arg, ref countRun);
                    parse_for_isadmin(arg, ref isAdminforRestart);
                    parse_for_restutility(arg, ref restUtilityType);
					parse_for_restutility_typedata(arg, ref restUtilityTypeData);
                    parse_for_logpath(arg, ref logpath);
				}
			}

		    if (countRun > 3)
		    {
                Trace.TraceError("User Restore Run: Could not launch the application 3 times");
                Shutdown();
		        return;
		    }

			//if not admin and necessary to restart as admin
            if (!isAdmin & isAdminforRestart)
            {
                // The handle is released before the elevated copy starts, otherwise that copy
                // would find the event already existing and defer back to this process.
                if (waitRestore != null && !waitRestore.SafeWaitHandle.IsClosed)
                {
                    waitRestore.Set();
                    waitRestore.Dispose();
                }

                string _botpath = string.Empty;


                // The relaunch drops /countrun: and /isadmin:, so the child does not take this
                // branch again on its own; only the incremented counter is appended, e.g. countRun
                // 0 becomes "/countrun:1".
                foreach (var s in e.Args)
                {
                    if (
                        !s.ToLowerInvariant().Replace("\"", "").Replace("'", "")
							.StartsWith(c_cmd_countrun) && !s.ToLowerInvariant().Replace("\"", "").Replace("'", "")
							.StartsWith(c_cmd_isadmin))
                    {
                        _botpath += string.Format("\"{0}\" ", s);
                    }
                }
                countRun++;
                _botpath += string.Format("\"{0}{1}\" ", c_cmd_countrun, countRun);
        
                string error = string.Empty;
                if (HelperProcess.CreateElevatedProcessRunAs(ProductPathInfo.ProductPathInfo.ProductApplicationName,
                                                                             _botpath
                                                                             , out error) == null)
                {
                    Trace.TraceError(string.Format("User Restore Run: {0}", error));
                }
                else
                {
                    // Once the elevated process exists, App_Exit must not run here; if creation
                    // failed, the handler stays and runs at Shutdown.
                    Exit -= App_Exit;
                }
                Shutdown();
                return;
            }


		    // Non-empty /restutil: types mean a windowless restore that ignores the instance check
		    // and always shuts down afterwards, whether or not the file was found.
		    if (restUtilityType.Any())
		    {
		        
		            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
		            {
                        RestoreUtility.RestoreAll(path, restUtilityType, restUtilityTypeData, logpath);
		            }
                    else
                    {
                        Trace.TraceError(string.Format("User Restore Runing by special keys, but File not found '{0}'", path));
                    }

		        Shutdown();
		    }
			else if (wait_not_Exists)
            {
                // The interactive restore opens only when the helper finds none of the listed
                // processes under ProductPath; otherwise the stop message is shown.
                if (!HelperProcess.IsRunedAnyProcess(ProductPathInfo.ProductPathInfo.ProductPath, new List<string>
                                                                                                       {
                                                                                                           "MessageCenterNet"
                                                                                                       }))
                {
                    // The window stays disabled while the loop picks a file, so it cannot be used
                    // before a valid FileName is set.
                    var rW = new RestoreMainWindow() { IsEnabled = false };
                    (rW.DataContext as RestoreMainWindowVM).Window = rW;
                    rW.Show();
                    do
                    {
                        // With no usable path, the view model's file picker is run; an empty
                        // FileName after it ends the application.
                        if (string.IsNullOrWhiteSpace(path))
                        {
                            (rW.DataContext as RestoreMainWindowVM).SelectBackupFilePathCommand.Execute(rW);
                            if (string.IsNullOrWhiteSpace((rW.DataContext as RestoreMainWindowVM).FileName))
                            {
                                Shutdown();
                                return;
                            }
                        }
                        else
                        {
                            (rW.DataContext as RestoreMainWindowVM).FileName = path;
                            // The command-line path is used only on the first pass; clearing it
                            // makes any further pass fall back to the picker if the file vanished.
                            path = string.Empty;
                            if (string.IsNullOrWhiteSpace((rW.DataContext as RestoreMainWindowVM).FileName))
                            {
                                Shutdown();
                                return;

                            }
                        }
                    } while (!File.Exists((rW.DataContext as RestoreMainWindowVM).FileName));
                    rW.IsEnabled = true;
                    rW.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));

                }
                else
                {
                    otherInstance = true;
                }

                if (otherInstance)
                {
                    MessageBox.Show(
                    string.Format(UserDataRestore.Properties.Resources.MessageErrorRun, string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, UserDataRestore.Properties.Resources.TitleRestore), ProductPathInfo.ProductPathInfo.ProductName)
                        , string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, UserDataRestore.Properties.Resources.TitleRestore), MessageBoxButton.OK
                        , MessageBoxImage.Stop);
                }
            }
			else
			{
				// Another instance owns the event, so the running copy found by GetMineProcess is
				// handed to ActivateProcess and this one exits.
				HelperProcess.ActivateProcess(HelperProcess.GetMineProcess());
				otherInstance = true;
			}
			if (otherInstance)
			{
				Shutdown();
			}	
		}


	    private static void parse_for_path(string _arg,ref string src_path)
		{
			string path = string.Empty;
			if (_arg.ToLowerInvariant().Replace("\"", "").Replace("'", "").StartsWith(c_cmd_path))
			{
				path = _arg.Substring(c_cmd_path.Length).Trim('"');
				try
				{
					if (File.Exists(path))
					{								
						src_path = path;
					}
				}
				catch (Exception)
				{ }
			}
            else if (_arg.Contains(".mcsettings"))
			{
                path = _arg.Replace("\"", "").Replace("'", "");
				try
				{
					if (File.Exists(path))
					{
                        src_path = path;
					}
				}
				catch (Exception)
				{ }
			}
		}

	    /// <summary>
	    /// Only non-negative integers are taken, e.g. "/countrun:2" gives 2, while "/countrun:-1"
	    /// or "/countrun:x" leave count unchanged.
	    /// </summary>
	    private static void parse_for_countRun(string _arg, ref int count)
		{
			if (_arg.ToLowerInvariant().Replace("\"", "").Replace("'", "").StartsWith(c_cmd_countrun))
			{
				string sCount = _arg.Substring(c_cmd_countrun.Length).Trim('"');
				int iCount = -1;
                if (int.TryParse(sCount, out iCount) && iCount > -1)
				{
                    count = iCount;
				} 
			}
		} 

        /// <summary>
        /// Only 0 or 1 change the flag; any other number or text leaves it as it was.
        /// </summary>
        private static void parse_for_isadmin(string _arg, ref bool isAdmin)
        {
            if (_arg.ToLowerInvariant().Replace("\"", "").Replace("'", "").StartsWith(c_cmd_isadmin))
            {
                string s_isAdmin = _arg.Substring(c_cmd_isadmin.Length).Trim('"');
                int i_isAdmin = -1;
                if (int.TryParse(s_isAdmin, out i_isAdmin))
                {
                    switch (i_isAdmin)
                    {
                        case 0:
							isAdmin = false;
							break;
                        case 1:
							isAdmin = true;
							break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Values are split on ';' and merged into the existing array without duplicates, keeping
        /// first-seen order, e.g. existing {5} plus "/restutil:3;5;3" gives {5,3}; pieces that are
        /// not unsigned integers are skipped.
        /// </summary>
        private static void parse_for_restutility(string _arg, ref uint[] restUtilityType)
        {
            if (_arg.ToLowerInvariant().Replace("\"", "").Replace("'", "").StartsWith(c_cmd_restutility))
            {
                string s_isAdmin = _arg.Substring(c_cmd_restutility.Length).Trim('"');
                var uIntStringV = s_isAdmin.Split(';');
                // Union with an empty list copies the current values and removes duplicates
                // already in them.
                var uInts = (new List<uint>()).Union(restUtilityType).ToList();
                foreach (var v in uIntStringV)
                {
                    uint temp = 0;
                    if (uint.TryParse(v, out temp))
                    {
                        if (!uInts.Contains(temp))
                        {
                            uInts.Add(temp);
                        }
                    }
                }

                restUtilityType = uInts.ToArray();
            }
        }

		/// <summary>
		/// Same merge rules as parse_for_restutility, applied to the /typedata: values passed to
		/// RestoreUtility.RestoreAll.
		/// </summary>
		private static void parse_for_restutility_typedata(string _arg, ref uint[] restUtilityTypeData)
		{
			if (_arg.ToLowerInvariant().Replace("\"", "").Replace("'", "").StartsWith(c_cmd_restutility_typedata))
			{
				string s_isAdmin = _arg.Substring(c_cmd_restutility_typedata.Length).Trim('"');
				var uIntStringV = s_isAdmin.Split(';');
				var uInts = (new List<uint>()).Union(restUtilityTypeData).ToList();
				foreach (var v in uIntStringV)
				{
					uint temp = 0;
					if (uint.TryParse(v, out temp))
					{
						if (!uInts.Contains(temp))
						{
							uInts.Add(temp);
						}
					}
				}

				restUtilityTypeData = uInts.ToArray();
			}
		}

        /// <summary>
        /// The value is taken as given with no existence check; "/logpath:" alone yields an empty
        /// string.
        /// </summary>
        private static void parse_for_logpath(string _arg, ref string src_path)
        {
            if (_arg.ToLowerInvariant().Replace("\"", "").Replace("'", "").StartsWith(c_cmd_logpath))
            {
                 src_path = _arg.Substring(c_cmd_logpath.Length).Trim('"');
            }
        }

        /// <summary>
        /// Signals and closes the instance event first, so processes waiting on it are released
        /// even if the launches below fail.
        /// </summary>
        private void App_Exit(object sender, ExitEventArgs e)
        {
            if (waitRestore != null && !waitRestore.SafeWaitHandle.IsClosed)
            {
                waitRestore.Set();
                waitRestore.Dispose();
            }
			bool waitMessageCanter = false;

            // createdNew false for this non-global event name means another process already
            // created it, and only then is the BraraVex executable started, with the "64" suffix
            // in a 64-bit process.
            EventWaitHandle WaitHandleID = new EventWaitHandle(false, EventResetMode.ManualReset
                                                , string.Format("{0}{1}", GUIDS.CLSID_Restore, UDBR.TypeData.RunApp.ToString()), out waitMessageCanter);

			if (!waitMessageCanter)
			{
				var p = new Process();
				p.StartInfo = new ProcessStartInfo(Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, string.Format("BraraVex{0}.exe", Environment.Is64BitProcess ? "64" : "")));

				p.Start();
			}

			// A non-empty NameFilePla is passed as the argument to PLEditor.exe and then cleared,
			// so the editor is started only once for that value.
			if (!string.IsNullOrWhiteSpace(UDBR.Settings.Settings_Studies.NameFilePla))
			{
				var p = new Process();

				p.StartInfo = new ProcessStartInfo(Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "PLEditor.exe"));
				p.StartInfo.Arguments = UDBR.Settings.Settings_Studies.NameFilePla;

				p.Start();

				UDBR.Settings.Settings_Studies.NameFilePla = string.Empty;
			}


        }
	}
}
