/*
 * Starts the application only when neither the backup nor the restore global named event is
 * already held by another process; otherwise it shows an error box naming whichever one is busy.
 * On the run path it passes the native start check and tsServerShutdownGuard, writes the P1 and P0
 * log records, installs AppMessageFilter on Windows and runs MainForm until it closes. Both paths
 * end with the P2 record, BSClientNET.Free and a forced collection.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DormeMex.Properties;
using System.Threading;
using BugSlayerClientNET;
using Thr = System.Threading.Thread;
using garmera = BugSlayerClientNET.BSClientNET;
using tap = eltavio;
using PortfolioCommon;
using IxteTo.GuidsDefinitions;
using System.Drawing;

namespace DormeMex
{
    static class Program
    {
        static public Font GlobalFont = SystemFonts.DefaultFont;

        [STAThread]
        static void Main()
        {
            bool createdNew = true;
            bool createdNewRest = true;
            // createdNew comes back false when a handle to this Global\ event already exists
            // elsewhere. This process sets the event and closes its own handle at once, so it only
            // probes for the event rather than holding it.
            EventWaitHandle guiGlobalEvent = new EventWaitHandle(false, EventResetMode.ManualReset, string.Format(@"Global\{0}", GUIDS.CLSID_Backup), out createdNew);
            guiGlobalEvent.Set();
            guiGlobalEvent.Dispose();

            EventWaitHandle restGlobalEvent = new EventWaitHandle(false, EventResetMode.ManualReset, string.Format(@"Global\{0}", GUIDS.CLSID_Restore), out createdNewRest);
            restGlobalEvent.Set();
            restGlobalEvent.Dispose();

            BugSlayerClientNET.BSClientNET.ActivateGarmeRa();

            if (createdNew && createdNewRest)
            {
                try
                {
                    try
                    {
                        // An exception from the native check is ignored and startup continues. A
                        // false result returns from Main, which also skips the P2 record and Free
                        // at the end.
                        if (!FSOProcCheckerHelper.OnContainerStart())
                            return;
                    }
                    catch (Exception)
                    {
                    }

                    if (!tsServerShutdownGuard.tsServerShutdownGuard.CheckTsServerIsDown()) 
                        return;

                    garmera.WriteGarmeRa("P1", new tap.CreatePortfolio(IDSGeneratorNet.nextCmdID(), ProductPathInfo.ProductPathInfo.ProductName));
                    garmera.WriteGarmeRaMsg("P0", PreferencesTradingLog.GetGarmeRaString());

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    
                    // Installed before the form runs so keystrokes reach the host window from the
                    // first message on.
                    // The filter talks to the host window through user32, which only Windows has.
                    if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
                        Application.AddMessageFilter(new AppMessageFilter());
                    
                    // Blocks until MainForm closes. If anything in the try throws, OnProcEnd is
                    // skipped and the error goes only to the trace log.
                    Application.Run(new MainForm());
                    
                    FSOProcCheckerHelper.OnProcEnd();
                }
                catch (Exception exc)
                {
                    Trace.TraceError(exc.ToString());
                }
            }
            else
            {
                // (!createdNew) picks the backup title when the backup event was held, and
                // otherwise the restore title.
                MessageBox.Show(string.Format(Resources.MessageErrorRun,
                        string.Format("{0} {1}", 
                            ProductPathInfo.ProductPathInfo.ProductName, 
                            Resources.MainFormPortfolio_Backtester.Replace("-", "").Trim()),
                        string.Format("{0} {1}", 
                            ProductPathInfo.ProductPathInfo.ProductName, 
                            (!createdNew) ? 
                                Resources.TitleBackup : 
                                Resources.TitleRestore)),
                    string.Format("{0} {1}", 
                        ProductPathInfo.ProductPathInfo.ProductName, 
                        Resources.MainFormPortfolio_Backtester.Replace("-", "").Trim()),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            garmera.WriteGarmeRa("P2", new tap.DestroyPortfolio(IDSGeneratorNet.nextCmdID()));
            BugSlayerClientNET.BSClientNET.Free();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
