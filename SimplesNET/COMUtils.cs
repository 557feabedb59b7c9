using System.Runtime.InteropServices;

namespace SimplesNET
{
    public static class COMUtils
    {
        /// <summary>
        /// Releases one reference of a COM object; null and managed objects are ignored.
        /// </summary>
        public static void ReleaseComRef(object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject))
                Marshal.ReleaseComObject(comObject);
        }
    }
}
