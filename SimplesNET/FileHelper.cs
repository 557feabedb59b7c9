using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SimplesNET
{
    public static class FileHelper
    {
        /// <summary>
        /// Gives full control of a file or folder to the local users (to everyone with
        /// isEveryone), so files written by an elevated process stay usable by the user. The
        /// inherit flags apply to folders. False when the path is missing or its access list
        /// cannot be changed (no Windows access lists here).
        /// </summary>
        public static bool GrantAccess(string path, bool isEveryone = false, bool isContainerInherit = true, bool isObjectInherit = true)
        {
            try
            {
                var sid = new SecurityIdentifier(isEveryone ? WellKnownSidType.WorldSid : WellKnownSidType.BuiltinUsersSid, null);
                if (Directory.Exists(path))
                {
                    var inherit = (isContainerInherit ? InheritanceFlags.ContainerInherit : InheritanceFlags.None)
                                  | (isObjectInherit ? InheritanceFlags.ObjectInherit : InheritanceFlags.None);
                    DirectorySecurity security = Directory.GetAccessControl(path);
                    security.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, inherit, PropagationFlags.None, AccessControlType.Allow));
                    Directory.SetAccessControl(path, security);
                    return true;
                }
                if (File.Exists(path))
                {
                    FileSecurity security = File.GetAccessControl(path);
                    security.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow));
                    File.SetAccessControl(path, security);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
