/*
 * Declares the contracts that tie the user interface together. IUIEnvironment hands out the
 * environment, the portfolio and workspace managers and each tool window as read-only properties.
 * IWorkspaceManager carries the workspace commands, and IVerificator with VerifyHandler announces
 * verification. A static class holds fixed identifier strings for this assembly. Nothing here
 * runs: behaviour and any call order come from the implementing classes.
 */
using DormeMex.views;
using PMAdapterInterface;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using ProductPathInfo;

#region using directives
using System;
using System.Windows;
using IxteTo.GuidsDefinitions;
using DormeMex.EnumsType;
using System.Windows.Interop;
using DormeMex.windows; 
#endregion

namespace DormeMex.Common
{
    /// <summary>
    /// Every member is get-only, so code holding this interface can read the windows and managers
    /// but cannot swap them; whether a property returns the same instance each time is up to the
    /// implementer.
    /// </summary>
    public interface IUIEnvironment
    {
        IEnvironment Environment { get; }
        IPortfolioManager PortfolioManager { get; }

        TreeWindow TreeWindow { get; }

        GridWindow GridWindow { get; }

        DataRangeWindow DataRangeWindow { get; }

        PortfolioSettingsWindow PortfolioSettingsWindow { get; }

        IWorkspaceManager WorkspaceManager { get; }

        RTProgressWindow RTPorogressWindow { get; }

        ATOPT ATOPTWindow { get; }

        RTGraphForm RTGraphWindow { get; }

        GraphWnd GraphWnd { get; }

        RTGraphPropertiesWindow RTGraphPropertiesWindow { get; }

        StrategyDetails StrategyDetailsWindow { get; }
        
        void Verify();

        /// <summary>
        /// ShowEditor and CloseEditor take no arguments and return nothing, so the interface
        /// neither reports whether an editor is open nor enforces calling them in pairs.
        /// </summary>
        void ShowEditor();
        void CloseEditor();

    }
}

namespace IxteTo.GuidsDefinitions
{
    /// <summary>
    /// The members are const, so their text is copied into each call site at compile time. Because
    /// the class is internal, only this assembly can use them.
    /// </summary>
    internal static class GUIDS
    {
        // {7b3d0de6-51b4-4772-9161-e9b4a81eaf7a}
        public const string CLSID_Backup               = "{7b3d0de6-51b4-4772-9161-e9b4a81eaf7a}";

        // {916e6cd9-c0f6-4410-8900-99f710980265}
        public const string CLSID_Restore              = "{916e6cd9-c0f6-4410-8900-99f710980265}";

        // {3d7d357c-6b84-434f-ac22-979be4ef8f40}
        public const string CLSID_DEFINE_CtsServer = "3d7d357c-6b84-434f-ac22-979be4ef8f40";

        // {7ef87d60-47de-4c8d-9256-967346008170}
        public const string CLSID_DEFINE_CtsExportData = "7ef87d60-47de-4c8d-9256-967346008170";

        // {a3913f45-a588-42d9-bdb8-58d1f665b4fc}
        public const string CLSID_DEFINE_CtsImportData = "a3913f45-a588-42d9-bdb8-58d1f665b4fc";

        // {33c30b8b-c7ac-42fb-8fcc-754100f5d8b1}
        public const string CLSID_DEFINE_CtsEditData = "33c30b8b-c7ac-42fb-8fcc-754100f5d8b1";

        // {0c3e2f32-6f31-4f45-bdf1-167f522af722}
        public const string CLSID_DEFINE_CtsDeleteData = "0c3e2f32-6f31-4f45-bdf1-167f522af722";

        // {8732ce01-1cf5-4da7-a907-4fd682b9fa77}
        public const string CLSID_DEFINE_CStorageServer = "8732ce01-1cf5-4da7-a907-4fd682b9fa77";

        /// <summary>
        /// Only this value and the backup and restore identifiers keep their surrounding braces,
        /// and hex case varies too. Code comparing them as plain strings must normalise first,
        /// while Guid.Parse accepts both forms.
        /// </summary>
        public const string LIBID_DEFINE_tsServer = "{676999f3-b14f-46cf-bb5d-77dea42d0b7a}";

        public const string UUID_DEFINE_ItsServer = "6ff5616b-65d9-47e7-afb1-72909b7e0991";

        public const string UUID_DEFINE_ItsServerSymbolParam = "3A710130-250B-4d6a-9345-FC604D969DF6";

        public const string UUID_DEFINE_ItsServerEx = "08c4daac-ac59-450c-b536-8455a5d8bf11";

        // {64ad06c7-ebd2-4dcb-9182-d29b1face351}
        public const string UUID_DEFINE_ItsServerStorage = "64ad06c7-ebd2-4dcb-9182-d29b1face351";

        // {666b33b0-def6-4652-901c-cbe4bab3ee50}
        public const string UUID_DEFINE_ItsServerMessageQueueInfo = "666b33b0-def6-4652-901c-cbe4bab3ee50";

        // {dff06730-7f9f-4ee7-bc8f-ebf974ef437c}
        public const string UUID_DEFINE_ItsExportData = "dff06730-7f9f-4ee7-bc8f-ebf974ef437c";

        // {b09a5aa1-f564-44ec-8807-d4ec8d7a5705}
        public const string UUID_DEFINE_ItsImportData = "b09a5aa1-f564-44ec-8807-d4ec8d7a5705";

        // {c34e5173-973c-454e-ae9b-072bb18a1064}
        public const string UUID_DEFINE_ItsEditData = "c34e5173-973c-454e-ae9b-072bb18a1064";

        // {bee599cf-47ac-49bb-87f3-76b03a5ffd76}
        public const string UUID_DEFINE_ItsDeleteData = "bee599cf-47ac-49bb-87f3-76b03a5ffd76";

        // {a0da4141-4e37-469d-bf2d-38281bd203af}
        public const string UUID_DEFINE_IqmProxyStorage = "a0da4141-4e37-469d-bf2d-38281bd203af";

        // {c67376a2-7458-45bb-b867-85abb976db29}
        public const string UUID_DEFINE_IqmProxyDictionary = "c67376a2-7458-45bb-b867-85abb976db29";

        // {b09bdca9-0bb2-49c1-887b-73b792d2c6a5}
        public const string UUID_DEFINE_ItsDataSink = "b09bdca9-0bb2-49c1-887b-73b792d2c6a5";

        // {937e5c68-5040-4da0-a58e-9ae649d1c6ac}
        public const string UUID_DEFINE_ItsDataSink2 = "937e5c68-5040-4da0-a58e-9ae649d1c6ac";

        // {CDC0E1B1-14BE-46f1-A17F-5692A234A118}
        public const string UUID_DEFINE_ItsClientInfoSink = "CDC0E1B1-14BE-46f1-A17F-5692A234A118";

        // {892d5be2-fec7-4248-8d81-31a46b0c1803}
        public const string UUID_DEFINE_IqmProxyExpirationRuleSettings = "892d5be2-fec7-4248-8d81-31a46b0c1803";

        // {84e69884-2207-4be9-b7b2-1382c76cf38e}
        public const string UUID_DEFINE_IqmProxyExpirationDateCalculator = "84e69884-2207-4be9-b7b2-1382c76cf38e";

        // {a0896a0d-fa72-4c89-9ce1-7ccb4f4821b4}
        public const string UUID_DEFINE_IqmProxyStorageSmartNotify = "a0896a0d-fa72-4c89-9ce1-7ccb4f4821b4";

        // {63a9e00a-37a0-4028-89a0-a90649784123}
        public const string UUID_DEFINE_IqmProxyPortfolio = "63a9e00a-37a0-4028-89a0-a90649784123";

        // {33c1f9ce-222f-4d40-8378-7594d4ea3b1e}
        public const string UUID_DEFINE_IProxyAscStorage = "33c1f9ce-222f-4d40-8378-7594d4ea3b1e";

        // {4353b6a0-fd8e-4a36-9500-d223efab2e2e}
        public const string UUID_DEFINE_IMCDataFeeds = "4353b6a0-fd8e-4a36-9500-d223efab2e2e";
    }
}

namespace DormeMex.Common
{
    /// <summary>
    /// VerifyHandler takes no arguments and returns nothing, so subscribers to Verifying get no
    /// data and cannot send a result back.
    /// </summary>
    public interface IVerificator
    {
        event VerifyHandler Verifying;
    }

    /// <summary>
    /// Only the two save members return a bool, letting callers learn whether the save went
    /// through; creating, closing, exiting and restarting report nothing back.
    /// </summary>
    public interface IWorkspaceManager
    {
        bool SaveWorkspace(int cmdID);
        bool SaveWorkspaceAs(int cmdID);
        /// <summary>
        /// The WspCreateType argument picks between a New workspace and Load.
        /// </summary>
        void CreateWorkspace(int cmdID,WspCreateType _createType);
        void CloseWorkspace(int cmdID, bool isClosedPortfolio);
        void ExitApp(int cmdID);
        /// <summary>
        /// Unlike the other members, it takes no command identifier.
        /// </summary>
        void RestartWithDefaultApp();
    }

    public delegate void VerifyHandler();
}
