using System;

namespace eltavio
{
    // Group: Single set of API.
    // Generator: Command -> Event
    // Condition: None
    // Description:
    // Generate a customized event when module is invoked; Or
    // A command generate a customized event before command execution
    public class CommandGenerateEvent
    {
        private ValueType _cmdID;
        private ValueType _eventID;
        /// <summary>
        /// The static properties array lists the field names in the fixed order used to flatten
        /// this object; cmdID comes before eventID, and reordering or renaming entries changes the
        /// message layout.
        /// </summary>
        public static string[] properties;

        static CommandGenerateEvent()
        {
            // Each entry must match a public property name exactly, since the array names the
            // members to read; a misspelt entry names no property.
            properties = new string[] { "cmdID", "eventID" };
        }

        /// <summary>
        /// No check is made on either id; a null ValueType is stored as given.
        /// </summary>
        public CommandGenerateEvent(ValueType __cmdID, ValueType __eventID)
        {
            _cmdID = __cmdID;
            _eventID = __eventID;
        }

        /// <summary>
        /// CommandID
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }
        /// <summary>
        /// EventID
        /// </summary>
        public ValueType eventID { get { return _eventID; } set { _eventID = value; } }
    }

    // Group: Single set of API.
    // Generator: Event -> Command
    // Condition: None
    // Description:
    // Generate a customized command when event is captured;
    public class EventGenerateCommand
    {
        private ValueType _eventID;
        private ValueType _cmdID;
        /// <summary>
        /// Same order rule as CommandGenerateEvent, but reversed: eventID precedes cmdID here, so
        /// the two classes do not share a layout.
        /// </summary>
        public static string[] properties;

        static EventGenerateCommand()
        {
            properties = new string[] { "eventID", "cmdID" };
        }

        public EventGenerateCommand(ValueType __eventID, ValueType __cmdID)
        {
            _eventID = __eventID;
            _cmdID = __cmdID;
        }

        /// <summary>
        /// EventID
        /// </summary>
        public ValueType eventID { get { return _eventID; } set { _eventID = value; } }
        /// <summary>
        /// CommandID
        /// </summary>
        public ValueType cmdID { get { return _cmdID; } set { _cmdID = value; } }
    }

    // Group: Single set of API.
    // Generator: Command -> Command
    // Condition: None
    // Description:
    // Command -> Command
    public class CommandGenerateCommand
    {
        private ValueType _SrcCmdID;
        private ValueType _NewCmdID;
        /// <summary>
        /// The names keep their capitalised form, SrcCmdID and NewCmdID, and must stay in step with
        /// the property names below.
        /// </summary>
        public static string[] properties;

        static CommandGenerateCommand()
        {
            properties = new string[] { "SrcCmdID", "NewCmdID" };
        }

        public CommandGenerateCommand(ValueType __SrcCmdID, ValueType __NewCmdID)
        {
            _SrcCmdID = __SrcCmdID;
            _NewCmdID = __NewCmdID;
        }

        /// <summary>
        /// Src Command
        /// </summary>
        public ValueType SrcCmdID { get { return _SrcCmdID; } set { _SrcCmdID = value; } }
        /// <summary>
        /// New (customized) command
        /// </summary>
        public ValueType NewCmdID { get { return _NewCmdID; } set { _NewCmdID = value; } }
    }

    // Group: Single set of API.
    // Generator: Event -> Event
    // Condition: None
    // Description:
    // Event -> Event
    public class EventGenerateEvent
    {
        private ValueType _SrcEventID;
        private ValueType _NewEventID;
        /// <summary>
        /// SrcEventID is flattened before NewEventID; swapping them would swap source and generated
        /// event on the other side.
        /// </summary>
        public static string[] properties;

        static EventGenerateEvent()
        {
            properties = new string[] { "SrcEventID", "NewEventID" };
        }

        public EventGenerateEvent(ValueType __SrcEventID, ValueType __NewEventID)
        {
            _SrcEventID = __SrcEventID;
            _NewEventID = __NewEventID;
        }

        /// <summary>
        /// Src Event
        /// </summary>
        public ValueType SrcEventID { get { return _SrcEventID; } set { _SrcEventID = value; } }
        /// <summary>
        /// New (customized) event
        /// </summary>
        public ValueType NewEventID { get { return _NewEventID; } set { _NewEventID = value; } }
    }

    // Group: Single set of API.
    // Generator: Command from C++ process -> Command
    // Condition: None
    // Description:
    // Command from C++ process -> Command
    public class CmdFromProcessGenerateCommand
    {
        private ValueType _SrcProcessID;
        private ValueType _SrcCmdID;
        private ValueType _NewCmdID;
        /// <summary>
        /// Three fields, so this message is one id longer than the other generator types; the
        /// process id is written first.
        /// </summary>
        public static string[] properties;

        static CmdFromProcessGenerateCommand()
        {
            properties = new string[] { "SrcProcessID", "SrcCmdID", "NewCmdID" };
        }

        public CmdFromProcessGenerateCommand(ValueType __SrcProcessID, ValueType __SrcCmdID, ValueType __NewCmdID)
        {
            _SrcProcessID = __SrcProcessID;
            _SrcCmdID = __SrcCmdID;
            _NewCmdID = __NewCmdID;
        }

        /// <summary>
        /// Src Process ID
        /// </summary>
        public ValueType SrcProcessID { get { return _SrcProcessID; } set { _SrcProcessID = value; } }
        /// <summary>
        /// Src Command
        /// </summary>
        public ValueType SrcCmdID { get { return _SrcCmdID; } set { _SrcCmdID = value; } }
        /// <summary>
        /// New (customized) command
        /// </summary>
        public ValueType NewCmdID { get { return _NewCmdID; } set { _NewCmdID = value; } }
    }
}
