using System.Windows;

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// Base window of the product's WPF windows. WPF on .NET 4.8 rescales a window that moves to
    /// a monitor of another DPI by itself, so nothing is added here.
    /// </summary>
    public class PerMonitorDPIWindow : Window
    {
    }
}
