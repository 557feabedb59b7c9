/*
 * Shared enums for backup and restore. They classify settings categories, the kinds of data
 * collected into an archive, size units, settings types, log message kinds and ordering, and
 * reasons a restore can be refused. All are unsigned except TypeFiles, and none sets explicit
 * values, so every member's number is its position in the list.
 */
using fbStorage.interop;
using System;
using System.IO;

namespace UDBR {
    /// <summary>
    /// Values run from 0 to 15 in declaration order, as the trailing comments record. Inserting a
    /// member anywhere but the end renumbers all that follow it.
    /// </summary>
    public enum TypeCategory : uint {
        None,                   // 0
        Applicationsettings,    // 1
        InstrumentList,         // 2
        InstrumentData,         // 3
        Studies,                // 4
        OPTHistory,             // 5
        PrivateAuthenticationData,// 6
        DataFeedSettings,        // 7
        BrokerProfiles,         // 8
        EmailAlerts,            // 9
        DataCollectSettings,    // 10
        Folder,                 // 11
        CustomResolutions,      // 12
        ASCIIExpScheduler,       // 13
        AddOns,                  // 14
        HistoryLoaderScheduler   // 15
    }

    /// <summary>
    /// Three members are marked as file entries: File, FileSkip and FileReplace.
    /// </summary>
    public enum TypeData : uint {
        None,
        Info,
        PathFiles,
        File, //file
        RegistryPath,
        RegistryKey,
        DatabasePath,
        OPTDataPath,
        FileSkip, //file
        FileReplace, // file
        EmptyStorage,
        CreateBackup,
        RunApp,
        EmptyCache,
        CreateBackupPath,
        PersonalInfo
    }

    /// <summary>
    /// Units are listed in ascending size, from Byte as 0 to GByte as 3.
    /// </summary>
    public enum TypeWeight : uint {
        Byte,
        KByte,
        MByte,
        GByte,
    }

    public enum TypeSettings : uint {
        None, 
        InstrumentList,
        InstrumentData,
        Studies,
        OPTHistory,
        DataFeeds,
        BrokerProfile,
        ATM,
        HotKeys,
        Comissions,
        DataCollectSettings,
        Folder,
        EmailAlert,
        Registry,
        RegistryPlatform,
        RegistryProduct,
        RegistryPlatformAndProduct,
        InstrumentDictionary,
        ASCII,
        FeedBack,
        CustomResolutions,
        ASCIIExpScheduler,
        RobustnessSettings,
        CASSettings,
        AddOns,
        HistoryLoaderScheduler,
        Mailbox,
    }

    public enum TypeLogMessage : uint {
        Info,
        Error,
        Warning
    }

    public enum TypeFiles {
        Path,
        File,
    }

    public enum TypeOrderLogMessage : uint {
        Last, // 0
        First // 1
    }

    /// <summary>
    /// None is 0, the default when no restore error has been set.
    /// </summary>
    public enum TypeRestoredError : uint {
        None,
        Platform,
        NotFile,
        ASCIIFilesSkip,
        MCVersionMinimal,
        NothingRestore,
        NotSettingsRegistry,
        NotSettingsInstrumentDataBase,
        NotSettingsDictionaty,
        NotSettingsDataDataBase,
        PlatformProduct,
    }
}
