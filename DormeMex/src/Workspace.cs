/*
 * Holds the current workspace file path and saves and loads workspaces for MainForm. Saving
 * verifies the form, flushes the data-range and settings windows, builds a WorkspaceData from
 * MainForm and writes it with BinaryFormatter. Loading reads the file back through a binder that
 * accepts only WorkspaceData, and treats any file that fails to deserialize as an older raw
 * portfolio-manager dump. A successful save, load or reset sets currentPath and fires WSP_COMMAND;
 * save and load also update the recent list.
 */
using System;
using System.IO;
using PortfolioCommon;
using PortfolioCommon.dialogs;
using DormeMex.Common;
using DormeMex.Persist;
using DormeMex.Strings;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using garmera = BugSlayerClientNET.BSClientNET;
using tap = eltavio;

namespace DormeMex
{
    class Workspace : IWorkspace, IDisposable
    {
        #region Portfolio info

        // Portfolio save/load
        readonly RecentPortfolioList m_recent_list = new RecentPortfolioList();
        string currentPath;
        public string CurrentPath { get { return currentPath; } }
        public RecentPortfolioList RecentList { get { return m_recent_list; } }

        public string Name
        {
            get
            {
                // A null or empty path means the workspace was never saved or was reset by NewPsw;
                // for example, ...\Growth.pws gives Growth.
                if (String.IsNullOrEmpty(currentPath))
                {
                    return ResourceStr.Untitled;
                }
                else
                {
                    return Path.GetFileNameWithoutExtension(currentPath);
                }
            }
        }

        #endregion

        /// <summary>
        /// Contains a reference to the application's main form.
        /// </summary>
        MainForm mainForm;

        /// <summary>
        /// Saved states of the GUI's tree nodes.
        /// </summary>
        byte[] treeNodesStates = null;
        public byte[] TreeNodesStates { get { return treeNodesStates; } }

        public string ATOPTState { get; private set; }

        public string StrategyDetailsState { get; private set; }

        public IEnvironment Env
        {
            get
            {
                // After Dispose clears mainForm this returns null, so PortfolioManager can only be
                // read while the form is attached.
                if (mainForm == null)
                    return null;
                return mainForm.Environment;
            }
        }

        public IPortfolioManager PortfolioManager { get { return this.Env.PortfolioManager; } }

        public Workspace(MainForm _mainForm)
        {
            this.mainForm = _mainForm;
        }

        /// <summary>
        /// Saves the current workspace.
        /// </summary>
        /// <returns>True, if successful completion.</returns>
        public bool Save(int cmdID)
        {
            // A workspace with no path goes through the SaveAs dialog, and SaveAs runs its own
            // verify, so the form is verified once on either route.
            if (String.IsNullOrEmpty(currentPath))
            {
                return this.SaveAs(cmdID);
            }
            else
            {
                return this.SaveImpl(cmdID, currentPath);
            }
        }

        private bool SaveImpl(int cmdID, string path)
        {
            #region Verifying
            // A failed verify shows its message and returns before anything is logged or written.
            try
            {
                this.mainForm.Verify();
            }
            catch (VerifyingException exc)
            {
                ProductPathInfo.ProductPathInfo.MessageBox(exc.Message);
                return false;
            }
            #endregion

            garmera.WriteGarmeRa("P9", new tap.SavePortfolioPWS(cmdID, path));

            // Both windows save before MakeWSPData, so the snapshot is taken after their data is
            // stored.
            this.mainForm.DataRangeWindow.SaveData();
            this.mainForm.PortfolioSettingsWindow.SaveData();

            WorkspaceData data = this.mainForm.MakeWSPData();

            try
            {
                // FileMode.Create truncates an existing file, so no trailing bytes of the old
                // file remain.
                using (FileStream file_stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                { 
                    IFormatter formatter = new BinaryFormatter();

                    // Note that there are versioning restrictions from the .Net for WorkspaceData.
                    formatter.Serialize(file_stream, data);
                }

                // The path is replaced only after Serialize completes; if opening or writing the
                // file throws, the previous path is kept.
                currentPath = path;
                this.mainForm.Environment.EventsGenerators.GetGenerator(EventsID.WSP_COMMAND).Generate(null);

                m_recent_list.OnWspOpertion(currentPath);

                return true;
            }
            catch (Exception exc)
            {
                ProductPathInfo.ProductPathInfo.MessageBox(ResourceStr.ErrorWriteWorkspaceFile + exc.Message); 
                return false;
            }
        }

        public bool SaveAs(int cmdID)
        {
            #region Verifying
            try
            {
                this.mainForm.Verify();
            }
            catch (VerifyingException exc)
            {
                ProductPathInfo.ProductPathInfo.MessageBox(exc.Message);
                return false;
            }
            #endregion

            // The suggested file name is the current Name, which is the Untitled resource string
            // for a new workspace.
            SaveAsEx dialog = new SaveAsEx(".pws");
            dialog.Filter = ResourceStr.SaveWSPDialogFilter;
            dialog.FileName = this.Name;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string path = dialog.FileName; 
                return this.SaveImpl(cmdID, path);
            }

          return false;
        }

        private void LoadImpl(int cmdID, string path)
        {
            garmera.WriteGarmeRa("P5", new tap.OpenPortfolioPWS(cmdID, path));

            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new WorkspaceDataBinder();

            bool is_v1_format = false;
            WorkspaceData data = null;

            try
            {
                using (FileStream file_stream = File.OpenRead(path))
                { 
                    data = (WorkspaceData)formatter.Deserialize(file_stream);
                }
            }
            catch (Exception)
            {
                // Any exception from opening or deserializing, including the binder's rejection,
                // leads here and the whole file is read as raw manager bytes. data then stays
                // null, so the ATOPT and strategy states keep their old values. An exception from
                // LoadImpl_V1 leaves LoadImpl before the path changes.
                this.LoadImpl_V1(path);
                is_v1_format = true;
            }


            if (!is_v1_format)
                this.LoadImpl_V2(path, data);

            if (data != null)
            {
                // These are null for files written before WorkspaceData versions 3 and 4.
                ATOPTState = data.ATOPT;
                StrategyDetailsState = data.StrategyDetailsState;
            }

            currentPath = path;
            m_recent_list.OnWspOpertion(currentPath);
            this.mainForm.Environment.EventsGenerators.GetGenerator(EventsID.WSP_COMMAND).Generate(null);
        }


        private void LoadImpl_V2(string path, WorkspaceData _data)
        {
            this.PortfolioManager.Deserialize(_data.PortfolioManager);
            // Tree-node states change only on this path; a V1 load leaves the previous
            // treeNodesStates in place.
            this.treeNodesStates = _data.Gui;
        }

        private void LoadImpl_V1(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            this.PortfolioManager.Deserialize(data);
        }

        #region UI operations

        public void NewPsw ()
        {
            // GUI state and the path are cleared before the reset and the event, so listeners see
            // an untitled, empty workspace.
            treeNodesStates = null;
            currentPath = string.Empty;
            this.PortfolioManager.Reset();
            this.mainForm.Environment.EventsGenerators.GetGenerator(EventsID.WSP_COMMAND).Generate(null);
        }

        public void LoadPsw(int cmdID, string path)
        { 
            // A fresh command id is logged as generated under cmdID; LoadImpl itself logs under
            // cmdID.
            int command_id = BugSlayerClientNET.IDSGeneratorNet.nextCmdID();
            garmera.WriteGarmeRaCommandGenerateCommand(cmdID, command_id);
            this.LoadImpl(cmdID, path);
        }

        #endregion

        public void Dispose()
        {
            // Only drops the form reference; after this, Env returns null.
            this.mainForm = null;
        }

        /// <summary>
        /// Restricts workspace file deserialization to the workspace data type.
        /// </summary>
        sealed class WorkspaceDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the exact full type name of WorkspaceData is accepted, whatever assembly
                // name the stream records; any other name throws, which LoadImpl treats as a
                // version-1 file.
                if (typeName == typeof(WorkspaceData).FullName)
                    return typeof(WorkspaceData);
                throw new SerializationException(typeName);
            }
        }
    }
}
