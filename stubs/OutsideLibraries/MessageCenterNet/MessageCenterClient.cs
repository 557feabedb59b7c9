// Stands in for MessageCenterNet, the client of the product's message center (a separate
// notification program). Messages go to the trace log instead of the notification window.
using System.Diagnostics;

namespace MessageCenterNet.Enum
{
    public enum MessageType
    {
        MessageCenter,
        ShowMassage,
        infomessage,
        warning,
        errordialog
    }
}

namespace MessageCenterNet.Model
{
    using MessageCenterNet.Enum;

    public static class MessageCenterClient
    {
        public static void SendMessage(MessageType type, string title, string message)
        {
            Trace.TraceInformation("MessageCenter {0}: {1}: {2}", type, title, message);
        }

        /// <summary>Sends a message whose click starts actionFile with actionArguments.</summary>
        public static void SendMessageService(MessageType type, string title, string message, string actionFile = null, string actionArguments = null)
        {
            Trace.TraceInformation("MessageCenter {0}: {1}: {2} [{3} {4}]", type, title, message, actionFile, actionArguments);
        }
    }
}
