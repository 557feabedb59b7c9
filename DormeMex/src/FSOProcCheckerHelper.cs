/*
 * Wraps two native calls in ManagedRuntimeHostingHelpers.dll that Program makes at the start and
 * end of a run; OnContainerStart passes the native result straight through.
 */
using System.Runtime.InteropServices;

public static class FSOProcCheckerHelper
{
    [DllImport("ManagedRuntimeHostingHelpers.dll")]
    private static extern bool GT_OnProcessStart();

    [DllImport("ManagedRuntimeHostingHelpers.dll")]
    private static extern bool GT_OnProcessEnd();

    public static bool OnContainerStart()
    {
        return GT_OnProcessStart();
    }

    public static void OnProcEnd()
    {
        GT_OnProcessEnd();
    }
}
