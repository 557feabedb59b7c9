using System;

namespace IxteTo.GuidsDefinitions
{
    /// <summary>
    /// Класс хранит список GUIDS для объекта CDictionary
    /// </summary>
    public static class GUIDS
    {
        /// <summary>
        /// Guid для объекта IdDatabaseProvider
        /// Backup && Restore
        /// </summary>
        public const String CLSID_Backup = "{7b3d0de6-51b4-4772-9161-e9b4a81eaf7a}";
        /// <summary>
        /// Guid для объекта IdDatabaseProvider
        /// Backup && Restore
        /// </summary>
        public const String CLSID_Restore = "{916e6cd9-c0f6-4410-8900-99f710980265}";
    }
}
