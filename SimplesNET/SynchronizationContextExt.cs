using System.Threading;

namespace SimplesNET
{
    /// <summary>
    /// The synchronization context of the thread that created this object (the UI thread).
    /// Without a context the callbacks run at once on the calling thread.
    /// </summary>
    public class SynchronizationContextExt
    {
        private readonly SynchronizationContext _context;
        private readonly int _threadId;

        public SynchronizationContextExt()
        {
            _context = SynchronizationContext.Current;
            _threadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// True when a context was captured and the caller runs on another thread, so a call must
        /// be marshalled to reach the creating thread.
        /// </summary>
        public bool IsAvaibleSyncContext
        {
            get { return _context != null && Thread.CurrentThread.ManagedThreadId != _threadId; }
        }

        public void Send(SendOrPostCallback callback, object state)
        {
            if (IsAvaibleSyncContext)
                _context.Send(callback, state);
            else
                callback(state);
        }

        public void Post(SendOrPostCallback callback, object state)
        {
            if (_context != null)
                _context.Post(callback, state);
            else
                callback(state);
        }
    }
}
