using System;
using System.Windows;

namespace SimplesNET
{
    /// <summary>
    /// View model bound to a window (null when it has none). syncContext is the context of the
    /// thread that created the view model.
    /// </summary>
    public class BaseViewModel : Notify, IDisposable
    {
        protected SynchronizationContextExt syncContext;

        public Window Window { get; set; }

        public BaseViewModel(Window window)
        {
            Window = window;
            syncContext = new SynchronizationContextExt();
        }

        public virtual void Dispose()
        {
        }
    }
}
