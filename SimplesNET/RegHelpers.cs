using System;
using System.Linq;
using Microsoft.Win32;

namespace SimplesNET
{
    /// <summary>
    /// Values under the product's key in HKEY_CURRENT_USER; regPath is a subkey of that key.
    /// </summary>
    public static class RegHelpers
    {
        private static string FullPath(string regPath)
        {
            string root = ProductPathInfo.ProductPathInfo.ProductRegistry;
            return string.IsNullOrEmpty(regPath) ? root : root + "\\" + regPath;
        }

        private static object ReadValue(string regPath, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FullPath(regPath)))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        private static void WriteValue(string regPath, string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FullPath(regPath)))
            {
                key.SetValue(name, value, kind);
            }
        }

        /// <summary>
        /// True when the value exists. Otherwise value takes defaultValue when one is given, and
        /// isSaveDefault stores that default.
        /// </summary>
        public static bool ReadRegistryString(string regPath, string name, ref string value, string defaultValue = null, bool isSaveDefault = false)
        {
            object stored = ReadValue(regPath, name);
            if (stored != null)
            {
                value = stored.ToString();
                return true;
            }
            if (defaultValue != null)
            {
                value = defaultValue;
                if (isSaveDefault)
                    SaveRegistryString(regPath, name, defaultValue);
            }
            return false;
        }

        public static void SaveRegistryString(string regPath, string name, string value)
        {
            WriteValue(regPath, name, value ?? string.Empty, RegistryValueKind.String);
        }

        /// <summary>
        /// True when the value exists and reads as a number. Otherwise value takes defaultValue
        /// when one is given.
        /// </summary>
        public static bool ReadRegistryDWORD(string regPath, string name, ref int value, int? defaultValue = null)
        {
            object stored = ReadValue(regPath, name);
            int number;
            if (stored is int)
            {
                value = (int)stored;
                return true;
            }
            if (stored != null && int.TryParse(stored.ToString(), out number))
            {
                value = number;
                return true;
            }
            if (defaultValue.HasValue)
                value = defaultValue.Value;
            return false;
        }

        public static void SaveRegistryDWORD(string regPath, string name, int value)
        {
            WriteValue(regPath, name, value, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Deletes the listed subkeys (with their trees) and values of regPath; with
        /// isRemoveAllValues every value of regPath goes except those in exceptValues.
        /// </summary>
        public static void RemoveRegistryKeysAndValues(string regPath, string[] keys, string[] values, bool isRemoveAllValues, string[] exceptValues)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FullPath(regPath), true))
            {
                if (key == null)
                    return;
                foreach (string subKey in keys ?? new string[0])
                    key.DeleteSubKeyTree(subKey, false);
                foreach (string valueName in values ?? new string[0])
                    key.DeleteValue(valueName, false);
                if (isRemoveAllValues)
                    foreach (string valueName in key.GetValueNames().Except(exceptValues ?? new string[0]))
                        key.DeleteValue(valueName, false);
            }
        }
    }
}
