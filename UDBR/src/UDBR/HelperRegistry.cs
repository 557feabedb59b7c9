/*
 * Reads, writes and deletes Windows registry data addressed by backslash-separated path strings
 * whose first segment names a hive, either in full, such as HKEY_CURRENT_USER, or by a short
 * alias, such as HCU. GetKeyByPath does the core work: it resolves the hive with GetRootKeyByPath,
 * then walks each later segment ignoring case, opening keys read-only, writable or with full
 * control, and optionally creating missing ones. The query, set and remove methods all go through
 * it. Failures are mostly reported through return values and an out error string rather than
 * exceptions. DWORD and QWORD values are read back as unsigned numbers and can be written from
 * signed or unsigned text.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.AccessControl;

namespace UDBR
{
    public class HelperRegistry
    {
        public String RegKey { get; set; }
        public String RegName { get; set; }
        public Object RegValue { get; set; }

        public String[] StopKeys { get; set; }
        public String[] StopKeyNames { get; set; }
        public String[] StopNames { get; set; }
        public RegistryValueKind[] StopKinds { get; set; }
        public bool IsStopThisOnly { get; set; }

        /// <summary>
        /// As filled by GetAllValuesByPath, RegKey holds the key's full name, RegName the value
        /// name and RegValue the value's data.
        /// </summary>
        public HelperRegistry(String regKey, String regName = null, Object regValue = null)
        {
            RegKey = regKey;
            RegName = regName;
            RegValue = regValue;
        }

        #region GetInfor

        /// <summary>
        /// Lists every value of the key at path as one item each, with RegKey set to the key's own
        /// Name, which uses the full hive name even when path used an alias. RegValue is what
        /// GetValue returns, so DWORDs stay signed here. Returns null when the key can't be opened,
        /// leaving GetKeyByPath's message in error; a blank path gives an empty list.
        /// </summary>
        public static List<HelperRegistry> GetAllValuesByPath(string path, out string error)
        {
            List<HelperRegistry> regList = new List<HelperRegistry>();
            if (!string.IsNullOrWhiteSpace(path))
            {
                RegistryKey key = GetKeyByPath(path, out error);
                if (key != null)
                {
                    string[] valueNames = key.GetValueNames();
                    if (valueNames != null)
                    {
                        foreach (var valueName in valueNames)
                        {
                            regList.Add(new HelperRegistry(key.Name, valueName, key.GetValue(valueName)));
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            error = string.Empty;
            return regList;
        }

        /// <summary>
        /// Returns only the names of the direct subkeys, not their full paths, or null with a
        /// message in error when path is blank or the key can't be opened.
        /// </summary>
        public static string[] GetAllSubPathsByPath(string path, out string error)
        {
            if (!string.IsNullOrWhiteSpace(path))
            {
                RegistryKey key = GetKeyByPath(path, out error);
                if (key != null)
                {
                    return key.GetSubKeyNames();
                }
                return null;
            }
            error = "Path can not be Null or White Space";
            return null;
        }

        /// <summary>
        /// Only the text before the first backslash is used, compared ignoring case: "hcu\Software"
        /// gives Registry.CurrentUser. An unknown hive gives null.
        /// </summary>
        public static RegistryKey GetRootKeyByPath(string path)
        {
            path = path.Split('\\')[0];
            switch (path.ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT": return Registry.ClassesRoot;
                case "HCR": return Registry.ClassesRoot;
                case "HKEY_CURRENT_USER": return Registry.CurrentUser;
                case "HCU": return Registry.CurrentUser;
                case "HKEY_LOCAL_MACHINE": return Registry.LocalMachine;
                case "HLM": return Registry.LocalMachine;
                case "HKEY_USERS": return Registry.Users;
                case "HU": return Registry.Users;
                case "HKEY_CURRENT_CONFIG": return Registry.CurrentConfig;
                case "HCC": return Registry.CurrentConfig;
                default: return null;
            }
        }
        #endregion GetInfor

        #region EditKeys

        /// <summary>
        /// Deletes the value called name, not a key, under path. A value that is already absent
        /// counts as success, with an empty error. Existence is checked read-only first; the key is
        /// then reopened with full control (isWrite null) for the delete.
        /// </summary>
        public static bool RemoveRegistryKey(String path, String name, out string error)
        {
            if (GetContainsNameValueByPuth(path, name))
            {
                RegistryKey key = GetKeyByPath(path, out error, null);
                if (key != null)
                {
                    try
                    {
                        key.DeleteValue(name, true);
                        return true;
                    }
                    catch (Exception e)
                    {
                        error = string.Format("'{0}' - {1}", path, e.Message);
                    }
                }
                return false;
            }
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Deletes the key at path together with all its subkeys by opening its parent with full
        /// control and removing the last path segment: for "HCU\Software\A\B", Software\A is opened
        /// and B is deleted. A key that can't be opened read-only is treated as already gone and
        /// gives true, while error still holds GetKeyByPath's not-found message.
        /// </summary>
        public static bool RemoveRegistryPath(String path, out string error)
        {
            RegistryKey key = GetKeyByPath(path, out error, false);
            if (key != null)
            {
                // isParent stops the walk one segment short, so key is the parent of the key to
                // delete.
                key = GetKeyByPath(path, out error, null, false, true);
                if (key != null)
                {
                    try
                    {
                        String[] pathSteps = path.Split('\\').Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
                        key.DeleteSubKeyTree(pathSteps.Last(), true);
                        return true;
                    }
                    catch (Exception e)
                    {
                        error = string.Format("'{0}' - {1}", path, e.Message);
                    }
                }
                return false;
            }
            return true;
        }
        #endregion EditKeys

        #region Values

        /// <summary>
        /// Walks path segment by segment from its hive; empty segments from doubled or trailing
        /// backslashes are dropped. isWrite false opens each level read-only, true writable, and
        /// null with full control and ReadWriteSubTree checking. With isCreate, a missing segment
        /// is created, but only when isWrite is true or null. isParent stops one level early and
        /// returns the parent. When the root or a segment is missing, or when anything throws (such
        /// as denied access), it returns null and sets error to a message naming path; otherwise
        /// error is empty.
        /// </summary>
        public static RegistryKey GetKeyByPath(String path, out string error, Boolean? isWrite = false, Boolean isCreate = false, Boolean isParent = false)
        {
            String[] steps = path.Split('\\').Where(s=> !string.IsNullOrWhiteSpace(s))
                                             .ToArray();
            error = string.Empty;
            var key = GetRootKeyByPath(path);
            try
            {
                if (key != null)
                {
                    int count = steps.Length;
                    if (isParent)
                        --count;

                    // The loop starts at 1 because segment 0 is the hive, already resolved. A path
                    // that names only the hive returns the hive key itself.
                    for (int i = 1; i < count; ++i)
                    {
                        var subKeys = key.GetSubKeyNames();
                        if (subKeys.Select(sk => sk.ToUpperInvariant()).Contains(steps[i].ToUpperInvariant()))
                        {
                            if (isWrite.HasValue)
                            {
                                // Subkey names are matched ignoring case, and the key is opened
                                // under its stored spelling.
                                key = key.OpenSubKey(subKeys.First(sk => sk.ToUpperInvariant() == steps[i].ToUpperInvariant()), isWrite.Value);
                            }
                            else
                            {
                                key = key.OpenSubKey(subKeys.First(sk => sk.ToUpperInvariant() == steps[i].ToUpperInvariant()),
                                                     RegistryKeyPermissionCheck.ReadWriteSubTree,
                                                     System.Security.AccessControl.RegistryRights.FullControl);
                            }
                        }
                        else if (isCreate && (!isWrite.HasValue || isWrite.Value))
                        {
                            // A created key keeps the spelling of the segment as written in path.
                            key = key.CreateSubKey(steps[i], RegistryKeyPermissionCheck.ReadWriteSubTree);
                        }
                        else
                        {
                            error = string.Format("'{0}' - Key '{1}' Can not be found.", path, steps[i]);
                            key = null;
                            break;
                        }
                    }
                }
                else
                {
                    error = string.Format("'{0}' - RootPath Can not be found.", path);
                }
            }
            catch (Exception e)
            {
                error = string.Format("'{0}' - {1}", path, e.Message);
                key = null;
            }
            return key;
        }

        /// <summary>
        /// False when the key can't be opened read-only or has no such value. The name must equal a
        /// listed value name exactly, including case.
        /// </summary>
        public static Boolean GetContainsNameValueByPuth(String path, String name)
        {
            string error = string.Empty;
            return GetContainsNameValueByPuth(GetKeyByPath(path, out error, false), name);
        }

        public static Boolean GetContainsNameValueByPuth(RegistryKey key, String name)
        {
            if (key != null &&
                key.GetValueNames().Contains(name))
            {
                return true;
            }
            return false;
        }

        public static Object GetNameValueByPath(String path, String name)
        {
            string error = string.Empty;
            return GetNameValueByPath(path, name, out error);
        }

        public static Object GetNameValueByKey(RegistryKey key, String name)
        {
            string error = string.Empty;
            return GetNameValueByKey(key, name, out error);
        }

        /// <summary>
        /// Returns null when the key can't be opened (error comes from GetKeyByPath), when the
        /// value is absent (error empty) or when reading fails (error set).
        /// </summary>
        public static Object GetNameValueByPath(String path, String name, out string error)
        {
            var subKey = GetKeyByPath(path, out error, false);
            if (subKey != null && string.IsNullOrWhiteSpace(error))
            {
                return GetNameValueByKey(subKey, name, out error);
            }
            return null;
        }

        /// <summary>
        /// DWORD and QWORD data, which GetValue returns as signed Int32 and Int64, are
        /// reinterpreted bit for bit as UInt32 and UInt64, so a stored DWORD of -1 returns
        /// 4294967295. Other kinds come back as GetValue gives them. Exceptions are traced and
        /// returned in error, with null as the result.
        /// </summary>
        public static Object GetNameValueByKey(RegistryKey key, String name, out string error)
        {
            error = string.Empty;
            try
            {
                if (key != null &&
                    key.GetValueNames().Contains(name))
                {
                    var Kind = key.GetValueKind(name);
                    switch (Kind)
                    {
                        case RegistryValueKind.DWord:
                            return BitConverter.ToUInt32(BitConverter.GetBytes((Int32)key.GetValue(name)), 0);

                        case RegistryValueKind.QWord:
                            return BitConverter.ToUInt64(BitConverter.GetBytes((Int64)key.GetValue(name)), 0);

                        default:
                            return key.GetValue(name);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
                error = e.Message;
            }
            return null;
        }


        public static RegistryValueKind GetNameValueKindByPath(String path, String name)
        {
            string error = string.Empty;
            return GetNameValueKindByKey(GetKeyByPath(path, out error, false), name);
        }

        /// <summary>
        /// Returns Unknown when the key is null, the value is absent or reading the kind throws.
        /// </summary>
        public static RegistryValueKind GetNameValueKindByKey(RegistryKey key, String name)
        {
            try
            {
                if (key != null &&
                    key.GetValueNames().Contains(name))
                {
                    return key.GetValueKind(name);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
            }
            return RegistryValueKind.Unknown;
        }

        /// <summary>
        /// Passing Unknown lets the value's own type choose the stored kind, except that an object
        /// array is stored as binary.
        /// </summary>
        public static Boolean SetNameValueByPath(String path, String name, Object value, out string error)
        {
            return SetNameValueByPath(path, name, RegistryValueKind.Unknown, value, out error);
        }

        /// <summary>
        /// Opens path writable, creating any missing keys along the way, then stores value as kind.
        /// Returns false, with a message holding path, name and value, when the key can't be opened
        /// or the write throws: for example when the text is not a number for DWord or QWord, a
        /// binary element is above 255, or value is null for a numeric kind.
        /// </summary>
        public static Boolean SetNameValueByPath(String path, String name, RegistryValueKind kind, Object value, out string error)
        {
            var key = GetKeyByPath(path, out error, true, true);
            if (key != null)
            {
                try
                {
                    Byte[] bytes = null;
                    switch (kind)
                    {
                        case RegistryValueKind.Binary:
                            // A byte array is used as it is; otherwise each element of an object
                            // array is converted to a byte.
                            key.SetValue(name,
                                         value as Byte[] ?? (value as Object[]).Select(x => Convert.ToByte(x)).ToArray(),
                                         RegistryValueKind.Binary);
                            break;

                        case RegistryValueKind.MultiString:
                            // Elements that are not strings become null entries.
                            key.SetValue(name,
                                         value == null ? null : (value as Object[]).Select(o => o as string).ToArray(),
                                         kind);
                            break;

                        case RegistryValueKind.DWord:
                            UInt32 uintVal;
                            // A negative number (as a DWord reads back) is taken by its bit
                            // pattern; unparsable text throws and the write fails.
                            if (!UInt32.TryParse(value.ToString(), out uintVal))
                                uintVal = unchecked((UInt32)Int32.Parse(value.ToString()));

                            // SetValue takes a DWORD as an Int32, so the unsigned value is stored
                            // as the Int32 with the same bits: "4294967295" and "-1" both store a
                            // DWORD with all bits set.
                            bytes = BitConverter.GetBytes(uintVal);
                            key.SetValue(name,
                                         BitConverter.ToInt32(bytes, 0),
                                         kind);
                            break;

                        case RegistryValueKind.QWord:
                            UInt64 ulongVal;
                            // The same scheme applies for 64 bits: "-1" fails unsigned parsing,
                            // becomes UInt64.MaxValue and is stored as Int64 -1.
                            if (!UInt64.TryParse(value.ToString(), out ulongVal))
                                ulongVal = unchecked((UInt64)Int64.Parse(value.ToString()));

                            bytes = BitConverter.GetBytes(ulongVal);
                            key.SetValue(name,
                                         BitConverter.ToInt64(bytes, 0),
                                         kind);
                            break;

                        case RegistryValueKind.None:
                        case RegistryValueKind.Unknown:
                            // An object array is taken as byte data and stored as binary; any
                            // other value is passed to SetValue without a kind.
                            if (value is Object[])
                            {
                                key.SetValue(name,
                                             (value as Object[]).Select(x => Convert.ToByte(x)).ToArray(),
                                             RegistryValueKind.Binary);
                            }
                            else
                            {
                                key.SetValue(name, value);
                            }
                            break;

                        default:
                            key.SetValue(name, value, kind);
                            break;

                    }
                    return true;
                }
                catch (Exception e)
                {
                    error = string.Format("'{0}' - ('{1}', '{2}') - '{3}'", path, name, value, e.Message);
                }
            }
            return false;
        }
        #endregion Values

        #region File

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public static List<HelperRegistry> LoadConfig()
        {
            List<HelperRegistry> results = new List<HelperRegistry>();
            return results;
        }
        #endregion File
    }
}
