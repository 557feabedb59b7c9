/*
 * Keys that select user-facing message texts. MessageNotFound comes first, so it has value 0, the
 * default of an unset MsgTypeSource.
 */
namespace UDBR {
    public enum MsgTypeSource {
        MessageNotFound,
        RunningBackup,
        CreateBackup,
        Restore,
        UpdatingAppDatabases,
        DataUpdaterStarted,
        ClearingASCIIData,
        QuestAlreadyFileReplace,
        WaitCalculatingArchiveSize,
        Mb,
        NotSpaceOnDrive,
        ErrorFileNotSpaceOnDrive,
        CollectInfo,
        File,
        DeleteTempFiles,
        DeleteTempFilesFailed,
        ArchiveCreated,
        ArchiveVersion,
        CurrentProduct,
        ContinueRestoreProcedure,
        BackupProcessError,
        BackupFileNotFound,
    }
}
