/*
 * Returns true only when the named flash event (the product name plus a fixed suffix) cannot be
 * opened; if the event exists, it is set and false is returned, which makes Program stop.
 */
using System;
using System.Threading;
using ProductPathInfo;

namespace tsServerShutdownGuard
{
    internal class tsServerShutdownGuard
    {
        private const String FLASH_WINDOW_EVENT = @"flash-E62E9977-50DD-4d88-A486-37B69FFDBE9F";

        public static bool CheckTsServerIsDown()
        {
            try
            {                
                using (EventWaitHandle gui_shutdown = EventWaitHandle.OpenExisting(ProductPathInfo.ProductPathInfo.ProductName+ FLASH_WINDOW_EVENT))
                {
                    gui_shutdown.Set();                  
                }
                return false;
            }
            catch(WaitHandleCannotBeOpenedException)
            {
                return true;
            }
        }
    }
}
