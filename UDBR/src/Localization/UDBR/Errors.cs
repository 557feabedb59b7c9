namespace Localization.UDBR
{
    /// <summary>
    /// Error texts of the backup/restore engine.
    /// </summary>
    public static class Errors
    {
        public static string Error26 { get { return "Can not be found log file from unelevated process."; } }
    }
}
