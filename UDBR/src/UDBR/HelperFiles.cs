/*
 * Static helpers for the file system: listing files recursively with an extension filter, checking
 * read permission and adding an allow rule for the current Windows user when it is missing,
 * totalling file sizes and checking free space in a chosen unit, converting between real paths and
 * special-folder names, picking a folder in a dialog, and small temp-file utilities. GetFilesPath
 * calls GetAccessReadPath first, falls back to SetAccessPath when that check fails, and then
 * recurses into subfolders. Size results are scaled by dividing by 1024 once per step of the
 * TypeWeight value. Both virtual-name conversions build the same map of special folders, so a path
 * turned into a name can be turned back. An instance only carries a TypeFiles, a value and an
 * optional extension list.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace UDBR
{
    public class HelperFiles
    {
        public string Value { get; set; }
        public TypeFiles TypeFiles { get; set; }
        public string[] Extensions { get; set; }
        public bool isDefaultPath { get; set; }

        /// <summary>
        /// Extensions stays null when omitted; isDefaultPath is not set here and stays false until
        /// assigned.
        /// </summary>
        public HelperFiles(TypeFiles typeFiles, string value, string[] extensions = null)
        {
            TypeFiles = typeFiles;
            Value = value;
            Extensions = extensions;
        }

        #region AccesFiles

        /// <summary>
        /// Returns the full paths of files in path and, with isChildsDirectory, in all its visible
        /// subfolders too. A missing or unreadable folder gives an empty array rather than an
        /// error. extensis entries are given without the dot and compared, ignoring case, with the
        /// text after the last dot of each path: "JPG" matches "a.jpg".
        /// </summary>
        public static string[] GetFilesPath(string path, 
                                            bool isChildsDirectory, 
                                            string[] extensis = null,
                                            IProgressProcess progressProcess = null)
        {
            string[] files = new string[0];
            if (Directory.Exists(path))
            {
                // If no rule grants ReadData, an allow rule for the current user is added first;
                // if that also fails, the folder is skipped.
                Boolean state = GetAccessReadPath(path);
                if (!state)
                {
                    state = SetAccessPath(path, FileSystemRights.ReadData);
                }

                if (state)
                {
                    try
                    {
                        // Listing errors are swallowed, so files stays empty for this folder but
                        // its subfolders are still visited.
                        files = extensis == null ? Directory.GetFiles(path) : 
                                                   Directory.GetFiles(path)
                                                            .Where(s => extensis.Select(se => se.ToLowerInvariant())
                                                            .Contains(s.Split('.').Last().ToLowerInvariant())).ToArray();
                    }
                    catch (Exception) 
                    { }

                    if (isChildsDirectory)
                    {
                        string[] dirs = null;
                        try
                        {
                            dirs = Directory.GetDirectories(path);
                        }
                        catch (Exception) { }
                        if (dirs != null)
                        {
                            foreach (var childDir in dirs)
                            {
                                if (progressProcess != null)
                                {
                                    // When the progress object reports stopping, the remaining
                                    // subfolders at this level are skipped; every deeper call
                                    // checks the same object, so a stop unwinds the whole walk.
                                    if (!progressProcess.IsDoProgress())
                                        break;
                                    progressProcess.Message = childDir;
                                }

                                DirectoryInfo di = new DirectoryInfo(childDir);
                                // Reparse points such as junctions and links are not followed, so
                                // a link pointing back up the tree cannot recurse forever; hidden
                                // folders are skipped as well.
                                if (!di.Attributes.HasFlag(FileAttributes.ReparsePoint) &&
                                    !di.Attributes.HasFlag(FileAttributes.Hidden))
                                {
                                    // Union drops duplicate paths and keeps first-seen order, so
                                    // this folder's files come before each subfolder's.
                                    files = files.Union(GetFilesPath(childDir, isChildsDirectory, extensis, progressProcess)).ToArray();
                                }
                            }
                        }
                    }
                }
            }
            return files;
        }

        #region Acces

        /// <summary>
        /// Adds an Allow rule with systemRights for the current Windows account to the folder's own
        /// ACL, without inheritance to children, and writes the ACL back. Returns false when the
        /// folder is missing or when reading or writing the ACL throws, for example when the user
        /// may not change permissions.
        /// </summary>
        public static bool SetAccessPath(string path, FileSystemRights systemRights)
        {
            bool state;
            if (Directory.Exists(path))
            {
                try
                {
                    WindowsIdentity identity = WindowsIdentity.GetCurrent();
                    DirectoryInfo dInfo = new DirectoryInfo(path);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.Access);
                    dSecurity.AddAccessRule(new FileSystemAccessRule(identity.Name,
                                                                     systemRights,
                                                                     InheritanceFlags.None,
                                                                     PropagationFlags.None,
                                                                     AccessControlType.Allow));
                    dInfo.SetAccessControl(dSecurity);
                    state = true;
                }
                catch
                {
                    state = false;
                }
            }
            else
            {
                return false;
            }

            return state;
        }

        /// <summary>
        /// True when an Allow rule, explicit or inherited, that includes ReadData names the current
        /// user's own SID or a group SID in the current token. Rules are read as SIDs so they can
        /// be compared directly with the token. A missing folder or any other error gives false.
        /// </summary>
        public static Boolean GetAccessReadPath(String path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo dInfo = new DirectoryInfo(path);
                    WindowsIdentity identity = WindowsIdentity.GetCurrent();
                    foreach (FileSystemAccessRule rule in dInfo.GetAccessControl(AccessControlSections.Access)
                                                               .GetAccessRules(true, true, typeof(SecurityIdentifier)))
                    {
                        SecurityIdentifier sid = (SecurityIdentifier)rule.IdentityReference;
                        if ((rule.FileSystemRights & FileSystemRights.ReadData) == FileSystemRights.ReadData)
                        {
                            // Account SIDs are compared with the user; all other SIDs, such as
                            // groups and well-known principals, are looked up among the token's
                            // groups.
                            if (((sid.IsAccountSid() && identity.User == sid) ||
                               (!sid.IsAccountSid() && identity.Groups.Contains(sid))) &&
                               rule.AccessControlType == AccessControlType.Allow)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            // No access lists here (Mono): reading is left to the file system.
            catch (PlatformNotSupportedException) { return true; }
            catch (Exception) { }
            return false;
        }
        #endregion Acces

        #region Information

        public static bool IsFileExist(string file)
        {
            return File.Exists(file);
        }

        public static bool IsDirectoryExist(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Runs GetWeight on a new thread and hands the result to helpCallBack.CallBackWeight on
        /// that same thread, so a UI callback has to move to its own thread itself. The method
        /// returns at once.
        /// </summary>
        public static void GetWeightASynck(string[] files, TypeWeight typeWeight, IHelperFilesCallBack helpCallBack)
        {
            Thread thread = new Thread(() => 
            {
                helpCallBack.CallBackWeight(GetWeight(files, typeWeight));
            });
            thread.Start();
        }

        /// <summary>
        /// Sums the lengths of the files that exist, ignoring missing ones, then divides by 1024
        /// once per unit of the numeric value of typeWeight: with a value of 2, 5,242,880 bytes
        /// give 5. An empty array gives 0.
        /// </summary>
        public static double GetWeight(string[] files, TypeWeight typeWeight = TypeWeight.Byte)
        {
            double size = 0;
            foreach (var file in files)
            {
                if (File.Exists(file))
                {
                    size += new FileInfo(file).Length;
                }
            }
            for (uint i = 0; i < (uint)typeWeight; i++)
            {
                size = size / 1024;
            }
            return size;
        }

        /// <summary>
        /// weight is the raw total. weightCompress counts each file at a percentage of its size,
        /// taken from percentCompression by lowercase extension without the dot, or at full size
        /// when its extension has no entry. A 1000-byte "Photo.JPG" with "jpg" mapped to 40 adds
        /// 1000 to weight and (1000 / 100) * 40 = 400 to weightCompress. Both totals are then
        /// scaled as in GetWeight.
        /// </summary>
        public static void WeightInfo(string[] files, out double weight, out double weightCompress, TypeWeight typeWeight = TypeWeight.Byte, Dictionary<string, double> percentCompression = null)
        {
            weight = 0;
            weightCompress = 0;
            foreach (var file in files)
            {
                if (File.Exists(file))
                {
                    var length = new FileInfo(file).Length;
                    weight += length;
                    var ext = Path.GetExtension(file).Replace(".", "").ToLowerInvariant();
                    if (percentCompression != null &&
                        percentCompression.ContainsKey(ext))
                    {
                        // The cast truncates, so a fractional byte count is dropped before it is
                        // summed.
                        length = (long)(((length / 100d) * percentCompression[ext]));
                    }
                    weightCompress += length;
                }
            }
            for (uint i = 0; i < (uint)typeWeight; i++)
            {
                weight = weight / 1024;
                weightCompress = weightCompress / 1024;
            }
        }

        /// <summary>
        /// Free space available to the current user on the drive whose root is taken from
        /// driverPath. The value stays a long, so each division by 1024 truncates: 1,536 bytes with
        /// a typeWeight value of 1 give 1.
        /// </summary>
        public static long GetAvailableSpace(string driverPath, TypeWeight typeWeight = TypeWeight.Byte)
        {
            DriveInfo driverInfo = new DriveInfo(Path.GetPathRoot(driverPath));
            var size = driverInfo.AvailableFreeSpace;
            for (uint i = 0; i < (uint)typeWeight; i++)
            {
                size = size / 1024;
            }
            return size;
        }

        /// <summary>
        /// True when the file's uncompressed size fits in the free space, both in the unit of
        /// typeWeight; an equal size counts as fitting. The size is truncated to a long before the
        /// comparison. A missing file has size 0 and therefore always fits.
        /// </summary>
        public static Boolean CanBeAvailableSpace(string driverPath, string file, out long availableSpace, TypeWeight typeWeight = TypeWeight.Byte)
        {
            double weight = 0;
            double weightCompress = 0;
            WeightInfo(new string[] { file }, out weight, out weightCompress, typeWeight);

            availableSpace = GetAvailableSpace(driverPath, typeWeight);
            if (availableSpace < (long)weight)
            {
                return false;
            }
            return true;
        }

        #endregion Information

        #region GetVirtualName

        /// <summary>
        /// Returns the name of the Environment.SpecialFolder whose path equals path exactly, or an
        /// empty string when none does. The comparison is ordinal, so case and a trailing backslash
        /// matter, and the first match in enum order wins.
        /// </summary>
        public static string GetVirtualNameByPath(string path)
        {
            string nameVirtual = string.Empty;
            foreach (Environment.SpecialFolder specialPath in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                if (Environment.GetFolderPath(specialPath) == path)
                {
                    nameVirtual = specialPath.ToString();
                    break;
                }
            }
            return nameVirtual;
        }

        /// <summary>
        /// Turns a real path into a special-folder name plus the remainder:
        /// "C:\Users\x\Desktop\a.txt" becomes "Desktop\a.txt" when Desktop is the longest matching
        /// folder. Returns an empty string when no folder path occurs in path.
        /// </summary>
        public static string GetVirtualNamePathByPath(string path)
        {
            string nameVirtualPath = string.Empty;

            Dictionary<string, string> specialPaths = new Dictionary<string, string>();
            foreach (Environment.SpecialFolder sp in Enum.GetValues(typeof(Environment.SpecialFolder)))
            {
                string specialPath = Environment.GetFolderPath(sp);
                if (!string.IsNullOrWhiteSpace(specialPath))
                {
                    // Folders with no path on this machine are skipped. When several enum names
                    // share a path, only the first in enum order is kept, so the reverse lookup
                    // sees the same names.
                    if (!specialPaths.Any(sp1 => sp1.Key == sp.ToString() || sp1.Value == specialPath))
                    {
                        specialPaths.Add(sp.ToString(), specialPath);
                    }
                }
            }
            // Longest paths are tried first, so the deepest folder containing path wins over its
            // parents, such as Desktop over the user profile.
            foreach (var specialPath in specialPaths.OrderByDescending(sp => sp.Value.Length))
            {
                // Contains matches the folder text anywhere in path, and Replace removes every
                // occurrence of it, not only a leading one.
                if (path.Contains(specialPath.Value))
                {
                    nameVirtualPath = string.Format("{0}{1}", specialPath.Key, (path.Replace(specialPath.Value, "")));
                    break;
                }
            }
            return nameVirtualPath;
        }

        /// <summary>
        /// Reverses GetVirtualNamePathByPath: when path starts with a special-folder name from the
        /// same map, that name is replaced by the folder's real path, so "Desktop\a.txt" becomes
        /// the full Desktop path plus "\a.txt". A blank path, or one that starts with no known
        /// name, is returned unchanged.
        /// </summary>
        public static string GetPathByVirtualNamePath(string path)
        {
            if (!string.IsNullOrWhiteSpace(path))
            {
                Dictionary<string, string> specialPaths = new Dictionary<string, string>();
                foreach (Environment.SpecialFolder sp in Enum.GetValues(typeof(Environment.SpecialFolder)))
                {
                    string specialPath = Environment.GetFolderPath(sp);
                    if (!string.IsNullOrWhiteSpace(specialPath))
                    {
                        if (!specialPaths.Any(sp1 => sp1.Key == sp.ToString() || sp1.Value == specialPath))
                        {
                            specialPaths.Add(sp.ToString(), specialPath);
                        }
                    }
                }

                // Candidates are tried in order of real-path length, not name length, and the
                // first name that prefixes path is used.
                foreach (var specialPath in specialPaths.OrderByDescending(sp => sp.Value.Length))
                {
                    if (path.StartsWith(specialPath.Key))
                    {
                        path = string.Format("{0}{1}", specialPath.Value, (path.Substring(specialPath.Key.Length)));
                        break;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// The one-argument overload returns unmatched input unchanged, so defaultPath is used only
        /// when path is null, empty or whitespace.
        /// </summary>
        public static string GetPathByVirtualNamePath(string path, string defaultPath)
        {
            path = GetPathByVirtualNamePath(path);
            if (string.IsNullOrWhiteSpace(path))
                path = defaultPath;
            return path;
        }

        public static string GetPathByVirtualName(Environment.SpecialFolder item)
        {
            return Environment.GetFolderPath(item);
        }
        #endregion GetVirtualName

        #endregion AccesFiles

        #region Dialogs

        /// <summary>
        /// Shows a folder picker: the Windows API Code Pack dialog where the platform supports it,
        /// otherwise the Windows Forms FolderBrowserDialog, starting at path when one is given. On
        /// OK, path receives the chosen folder and true is returned; on cancel, path is set to an
        /// empty string rather than kept, and false is returned. wndOwner only sets the owner of
        /// the Code Pack dialog.
        /// </summary>
        public static bool GetPathDialog(ref string path, Window wndOwner = null)
        {
            Boolean result = false;
            if (CommonFileDialog.IsPlatformSupported)
            {
                CommonOpenFileDialog dialog = new CommonOpenFileDialog();
                dialog.IsFolderPicker = true;
                if (!string.IsNullOrWhiteSpace(path))
                {
                    dialog.InitialDirectory = path;
                    dialog.DefaultDirectory = path;
                }

                if (dialog.ShowDialog(wndOwner != null ? new WindowInteropHelper(wndOwner).Handle : IntPtr.Zero) == CommonFileDialogResult.Ok)
                {
                    path = dialog.FileName;
                    result = true;
                }
                else
                {
                    path = string.Empty;
                }
            }
            else
            {
                Forms.FolderBrowserDialog fbdDialog = new Forms.FolderBrowserDialog();
                fbdDialog.SelectedPath = path;

                if (fbdDialog.ShowDialog() == Forms.DialogResult.OK)
                {
                    path = fbdDialog.SelectedPath;
                    result = true;
                }
                else
                {
                    path = string.Empty;
                }
            }
            return result;
        }

        #endregion Dialogs

        #region Files

        /// <summary>
        /// Any failure to delete, such as a missing directory or a locked file, is ignored.
        /// </summary>
        public static void DeleteFile(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Writes body to a file called name in the temp folder, replacing any existing file. On
        /// success file is the full path; on failure file holds the exception message instead, so
        /// callers must check the return value before using it.
        /// </summary>
        public static bool CreateTextTempFile(string name, string body, out string file)
        {
            file = GetTempFileByName(name);
            try
            {
                using (StreamWriter w = new StreamWriter(file, false))
                {
                    w.Write(body);
                }
                return true;
            }
            catch(Exception e) 
            {
                file = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Path.Combine returns name unchanged when name is already a rooted path, and the result
        /// then lies outside the temp folder.
        /// </summary>
        public static string GetTempFileByName(string name)
        {
            return Path.Combine(Path.GetTempPath(), name);
        }

        #endregion Files
    }
}
