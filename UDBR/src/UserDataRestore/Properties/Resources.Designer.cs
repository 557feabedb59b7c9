namespace UserDataRestore.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого данным классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UserDataRestore.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AddNew {
            get {
                return ResourceManager.GetString("AddNew", resourceCulture);
            }
        }

        public static string AddOns {
            get {
                return ResourceManager.GetString("AddOns", resourceCulture);
            }
        }

        public static string AddOnsDesc {
            get {
                return ResourceManager.GetString("AddOnsDesc", resourceCulture);
            }
        }

        public static string AddScheduler {
            get {
                return ResourceManager.GetString("AddScheduler", resourceCulture);
            }
        }

        public static string AppData {
            get {
                return ResourceManager.GetString("AppData", resourceCulture);
            }
        }

        public static string AppSettings {
            get {
                return ResourceManager.GetString("AppSettings", resourceCulture);
            }
        }

        public static string AppSettingsDesc {
            get {
                return ResourceManager.GetString("AppSettingsDesc", resourceCulture);
            }
        }

        public static string ArchiveCreated {
            get {
                return ResourceManager.GetString("ArchiveCreated", resourceCulture);
            }
        }

        public static string ArchiveVersion {
            get {
                return ResourceManager.GetString("ArchiveVersion", resourceCulture);
            }
        }

        public static string ASCII {
            get {
                return ResourceManager.GetString("ASCII", resourceCulture);
            }
        }

        public static string ASCIIExportScheduler {
            get {
                return ResourceManager.GetString("ASCIIExportScheduler", resourceCulture);
            }
        }

        public static string ASCIIExportSchedulerDesc {
            get {
                return ResourceManager.GetString("ASCIIExportSchedulerDesc", resourceCulture);
            }
        }

        public static string ATMSettings {
            get {
                return ResourceManager.GetString("ATMSettings", resourceCulture);
            }
        }

        public static string BackupCompletedError {
            get {
                return ResourceManager.GetString("BackupCompletedError", resourceCulture);
            }
        }

        public static string BackupCompletedPersonalInfo {
            get {
                return ResourceManager.GetString("BackupCompletedPersonalInfo", resourceCulture);
            }
        }

        public static string BackupCompletedSuccess {
            get {
                return ResourceManager.GetString("BackupCompletedSuccess", resourceCulture);
            }
        }

        public static string BackupCompletedWarning {
            get {
                return ResourceManager.GetString("BackupCompletedWarning", resourceCulture);
            }
        }

        public static string BackupFileTitle {
            get {
                return ResourceManager.GetString("BackupFileTitle", resourceCulture);
            }
        }

        public static string BrokerProfiles {
            get {
                return ResourceManager.GetString("BrokerProfiles", resourceCulture);
            }
        }

        public static string BrokerProfilesDesc {
            get {
                return ResourceManager.GetString("BrokerProfilesDesc", resourceCulture);
            }
        }

        public static string Calculation {
            get {
                return ResourceManager.GetString("Calculation", resourceCulture);
            }
        }

        public static string CanBeRestoredNo {
            get {
                return ResourceManager.GetString("CanBeRestoredNo", resourceCulture);
            }
        }

        public static string CanBeRestoredPartially {
            get {
                return ResourceManager.GetString("CanBeRestoredPartially", resourceCulture);
            }
        }

        public static string CanBeRestoredYes {
            get {
                return ResourceManager.GetString("CanBeRestoredYes", resourceCulture);
            }
        }

        public static string CannotBeFound {
            get {
                return ResourceManager.GetString("CannotBeFound", resourceCulture);
            }
        }

        public static string CAS {
            get {
                return ResourceManager.GetString("CAS", resourceCulture);
            }
        }

        public static string Comissions {
            get {
                return ResourceManager.GetString("Comissions", resourceCulture);
            }
        }

        public static string CurrentProduct {
            get {
                return ResourceManager.GetString("CurrentProduct", resourceCulture);
            }
        }

        public static string CustomResolutions {
            get {
                return ResourceManager.GetString("CustomResolutions", resourceCulture);
            }
        }

        public static string CustomResolutionsDesc {
            get {
                return ResourceManager.GetString("CustomResolutionsDesc", resourceCulture);
            }
        }

        public static string DataCollectSettings {
            get {
                return ResourceManager.GetString("DataCollectSettings", resourceCulture);
            }
        }

        public static string DataFeed {
            get {
                return ResourceManager.GetString("DataFeed", resourceCulture);
            }
        }

        public static string DataFeedDesc {
            get {
                return ResourceManager.GetString("DataFeedDesc", resourceCulture);
            }
        }

        public static string DescCustomLocation {
            get {
                return ResourceManager.GetString("DescCustomLocation", resourceCulture);
            }
        }

        public static string Desktop {
            get {
                return ResourceManager.GetString("Desktop", resourceCulture);
            }
        }

        public static string Dictionary {
            get {
                return ResourceManager.GetString("Dictionary", resourceCulture);
            }
        }

        public static string EmailAlert {
            get {
                return ResourceManager.GetString("EmailAlert", resourceCulture);
            }
        }

        public static string EmailAlertDesc {
            get {
                return ResourceManager.GetString("EmailAlertDesc", resourceCulture);
            }
        }

        public static string ErrorParameter {
            get {
                return ResourceManager.GetString("ErrorParameter", resourceCulture);
            }
        }

        public static string FeedBack {
            get {
                return ResourceManager.GetString("FeedBack", resourceCulture);
            }
        }

        public static string FilesBackup {
            get {
                return ResourceManager.GetString("FilesBackup", resourceCulture);
            }
        }

        public static string FolderCategoryDatabasePath {
            get {
                return ResourceManager.GetString("FolderCategoryDatabasePath", resourceCulture);
            }
        }

        public static string FolderCategoryOPTPath {
            get {
                return ResourceManager.GetString("FolderCategoryOPTPath", resourceCulture);
            }
        }

        public static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }

        public static string HistoryLoaderScheduler {
            get {
                return ResourceManager.GetString("HistoryLoaderScheduler", resourceCulture);
            }
        }

        public static string HistoryLoaderSchedulerDesc {
            get {
                return ResourceManager.GetString("HistoryLoaderSchedulerDesc", resourceCulture);
            }
        }

        public static string HotKeys {
            get {
                return ResourceManager.GetString("HotKeys", resourceCulture);
            }
        }

        public static string InfoBackup {
            get {
                return ResourceManager.GetString("InfoBackup", resourceCulture);
            }
        }

        public static string InfoRestore {
            get {
                return ResourceManager.GetString("InfoRestore", resourceCulture);
            }
        }

        public static string InfoUserFolders {
            get {
                return ResourceManager.GetString("InfoUserFolders", resourceCulture);
            }
        }

        public static string Instrument {
            get {
                return ResourceManager.GetString("Instrument", resourceCulture);
            }
        }

        public static string InstrumentData {
            get {
                return ResourceManager.GetString("InstrumentData", resourceCulture);
            }
        }

        public static string InstrumentDataDesc {
            get {
                return ResourceManager.GetString("InstrumentDataDesc", resourceCulture);
            }
        }

        public static string InstrumentDesc {
            get {
                return ResourceManager.GetString("InstrumentDesc", resourceCulture);
            }
        }

        public static string MB {
            get {
                return ResourceManager.GetString("MB", resourceCulture);
            }
        }

        public static string MessageErrorRun {
            get {
                return ResourceManager.GetString("MessageErrorRun", resourceCulture);
            }
        }

        public static string MessageErrorRun2 {
            get {
                return ResourceManager.GetString("MessageErrorRun2", resourceCulture);
            }
        }

        public static string MessageErrorRun3 {
            get {
                return ResourceManager.GetString("MessageErrorRun3", resourceCulture);
            }
        }

        public static string MessageErrorRunAwait {
            get {
                return ResourceManager.GetString("MessageErrorRunAwait", resourceCulture);
            }
        }

        public static string MsgBackupUser {
            get {
                return ResourceManager.GetString("MsgBackupUser", resourceCulture);
            }
        }

        public static string MsgDirectoryContained {
            get {
                return ResourceManager.GetString("MsgDirectoryContained", resourceCulture);
            }
        }

        public static string MsgDirectoryReplaceQuestion {
            get {
                return ResourceManager.GetString("MsgDirectoryReplaceQuestion", resourceCulture);
            }
        }

        public static string MsgDirectoryUsed {
            get {
                return ResourceManager.GetString("MsgDirectoryUsed", resourceCulture);
            }
        }

        public static string MsgRestoreUser {
            get {
                return ResourceManager.GetString("MsgRestoreUser", resourceCulture);
            }
        }

        public static string MsgTypeClearingASCIIData {
            get {
                return ResourceManager.GetString("MsgTypeClearingASCIIData", resourceCulture);
            }
        }

        public static string MsgTypeCollectInfo {
            get {
                return ResourceManager.GetString("MsgTypeCollectInfo", resourceCulture);
            }
        }

        public static string MsgTypeCreateBackup {
            get {
                return ResourceManager.GetString("MsgTypeCreateBackup", resourceCulture);
            }
        }

        public static string MsgTypeDataUpdaterStarted {
            get {
                return ResourceManager.GetString("MsgTypeDataUpdaterStarted", resourceCulture);
            }
        }

        public static string MsgTypeDeleteTempFiles {
            get {
                return ResourceManager.GetString("MsgTypeDeleteTempFiles", resourceCulture);
            }
        }

        public static string MsgTypeDeleteTempFilesFail {
            get {
                return ResourceManager.GetString("MsgTypeDeleteTempFilesFail", resourceCulture);
            }
        }

        public static string MsgTypeErrorFileNotSpaceOnDrive {
            get {
                return ResourceManager.GetString("MsgTypeErrorFileNotSpaceOnDrive", resourceCulture);
            }
        }

        public static string MsgTypeFile {
            get {
                return ResourceManager.GetString("MsgTypeFile", resourceCulture);
            }
        }

        public static string MsgTypeMessageNotFound {
            get {
                return ResourceManager.GetString("MsgTypeMessageNotFound", resourceCulture);
            }
        }

        public static string MsgTypeNotSpaceOnDrive {
            get {
                return ResourceManager.GetString("MsgTypeNotSpaceOnDrive", resourceCulture);
            }
        }

        public static string MsgTypeQuestAlreadyFileReplace {
            get {
                return ResourceManager.GetString("MsgTypeQuestAlreadyFileReplace", resourceCulture);
            }
        }

        public static string MsgTypeRestore {
            get {
                return ResourceManager.GetString("MsgTypeRestore", resourceCulture);
            }
        }

        public static string MsgTypeRunningBackup {
            get {
                return ResourceManager.GetString("MsgTypeRunningBackup", resourceCulture);
            }
        }

        public static string MsgTypeUpdatingAppDatabases {
            get {
                return ResourceManager.GetString("MsgTypeUpdatingAppDatabases", resourceCulture);
            }
        }

        public static string MsgTypeWaitCalculatingArchiveSize {
            get {
                return ResourceManager.GetString("MsgTypeWaitCalculatingArchiveSize", resourceCulture);
            }
        }

        public static string MyDocuments {
            get {
                return ResourceManager.GetString("MyDocuments", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NotSpace {
            get {
                return ResourceManager.GetString("NotSpace", resourceCulture);
            }
        }

        public static string OPTHistory {
            get {
                return ResourceManager.GetString("OPTHistory", resourceCulture);
            }
        }

        public static string OPTHistoryDesc {
            get {
                return ResourceManager.GetString("OPTHistoryDesc", resourceCulture);
            }
        }

        public static string Overall {
            get {
                return ResourceManager.GetString("Overall", resourceCulture);
            }
        }

        public static string Partially {
            get {
                return ResourceManager.GetString("Partially", resourceCulture);
            }
        }

        public static string PathInfo {
            get {
                return ResourceManager.GetString("PathInfo", resourceCulture);
            }
        }

        public static string PersonalInfoQuestion {
            get {
                return ResourceManager.GetString("PersonalInfoQuestion", resourceCulture);
            }
        }

        public static string PrivateData {
            get {
                return ResourceManager.GetString("PrivateData", resourceCulture);
            }
        }

        public static string PrivateDataDesc {
            get {
                return ResourceManager.GetString("PrivateDataDesc", resourceCulture);
            }
        }

        public static string QuoteCancelBackup {
            get {
                return ResourceManager.GetString("QuoteCancelBackup", resourceCulture);
            }
        }

        public static string QuoteCancelRestore {
            get {
                return ResourceManager.GetString("QuoteCancelRestore", resourceCulture);
            }
        }

        public static string Registry {
            get {
                return ResourceManager.GetString("Registry", resourceCulture);
            }
        }

        public static string RestoreCompletedError {
            get {
                return ResourceManager.GetString("RestoreCompletedError", resourceCulture);
            }
        }

        public static string RestoreCompletedSuccess {
            get {
                return ResourceManager.GetString("RestoreCompletedSuccess", resourceCulture);
            }
        }

        public static string RestoreCompletedWarning {
            get {
                return ResourceManager.GetString("RestoreCompletedWarning", resourceCulture);
            }
        }

        public static string RestoreWarningVersion {
            get {
                return ResourceManager.GetString("RestoreWarningVersion", resourceCulture);
            }
        }

        public static string Robustness {
            get {
                return ResourceManager.GetString("Robustness", resourceCulture);
            }
        }

        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }

        public static string Scheduler {
            get {
                return ResourceManager.GetString("Scheduler", resourceCulture);
            }
        }

        public static string SchedulerSettings {
            get {
                return ResourceManager.GetString("SchedulerSettings", resourceCulture);
            }
        }

        public static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }

        public static string Studies {
            get {
                return ResourceManager.GetString("Studies", resourceCulture);
            }
        }

        public static string StudiesDesc {
            get {
                return ResourceManager.GetString("StudiesDesc", resourceCulture);
            }
        }

        public static string StudiesRONotBacked {
            get {
                return ResourceManager.GetString("StudiesRONotBacked", resourceCulture);
            }
        }

        public static string TitleBackup {
            get {
                return ResourceManager.GetString("TitleBackup", resourceCulture);
            }
        }

        public static string TitleDatabasePath {
            get {
                return ResourceManager.GetString("TitleDatabasePath", resourceCulture);
            }
        }

        public static string TitleOPTDataPath {
            get {
                return ResourceManager.GetString("TitleOPTDataPath", resourceCulture);
            }
        }

        public static string TitleProgressBackup {
            get {
                return ResourceManager.GetString("TitleProgressBackup", resourceCulture);
            }
        }

        public static string TitleProgressRestore {
            get {
                return ResourceManager.GetString("TitleProgressRestore", resourceCulture);
            }
        }

        public static string TitleRestore {
            get {
                return ResourceManager.GetString("TitleRestore", resourceCulture);
            }
        }

        public static string TitleRunMC {
            get {
                return ResourceManager.GetString("TitleRunMC", resourceCulture);
            }
        }

        public static string ViewBackupOptions {
            get {
                return ResourceManager.GetString("ViewBackupOptions", resourceCulture);
            }
        }

        public static string ViewRestoreOptions {
            get {
                return ResourceManager.GetString("ViewRestoreOptions", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
