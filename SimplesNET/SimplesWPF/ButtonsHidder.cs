using System.Windows;

namespace SimplesNET.SimplesWPF
{
    public static class ButtonsHidder
    {
        /// <summary>
        /// Hides the maximize and/or minimize buttons of the window's title bar (the window then
        /// keeps its size).
        /// </summary>
        public static void CreateHidder(Window window, bool isHideMaximize, bool isHideMinimize)
        {
            if (isHideMaximize || isHideMinimize)
                window.ResizeMode = isHideMinimize ? ResizeMode.NoResize : ResizeMode.CanMinimize;
        }
    }
}
