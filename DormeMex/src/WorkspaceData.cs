/*
 * Carries one workspace file's contents: GUI tree state, the portfolio manager's serialized bytes
 * and two state strings, using custom ISerializable logic keyed by a version number. GetObjectData
 * always writes the current version and all four fields. The deserialization constructor reads gui
 * and portfolioManager first, and adds atopt and strategy_details only when the stored version is
 * high enough.
 */
using System.Runtime.Serialization;
using System;

namespace DormeMex
{

    [Serializable]
    class WorkspaceData : ISerializable
    {
        // 0 - initial version
        // 1 - work with gui implemented
        // 2 - save ATO/PT
        // 3 - save strategy details
        const int version = 4;

        byte[] gui;
        public byte[] Gui { get { return gui; } }

        byte[] portfolioManager;
        public byte[] PortfolioManager { get { return portfolioManager; } }

        readonly string atopt;
        public string ATOPT { get { return atopt; } }

        readonly string strategy_details;
        public string StrategyDetailsState { get { return strategy_details; } }

        public static int GetVersion(SerializationInfo info)
        {
            return version;
        }

        public WorkspaceData()
        {
        }

        public WorkspaceData(byte[] _gui, byte[] _portfolioManager, string _atopt, string strategyDetails)
        {
            gui = _gui;
            portfolioManager = _portfolioManager;
            atopt = _atopt;
            strategy_details = strategyDetails;
        }

        protected WorkspaceData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // If version or gui is missing, the SerializationException moves to the catch,
                // which reads portfolioManager alone as the oldest layout.
                int ver = info.GetInt32("version");

                WorkspaceData_V2(info, context);

                // Example: a stream with version 3 gets atopt but leaves strategy_details null,
                // and version 2 gets neither.
                if (ver > 2)
                    atopt = (string)info.GetValue("atopt", typeof(string));

                if (ver > 3)
                    strategy_details = (string)info.GetValue("strategy_details", typeof(string));

            }
            catch (SerializationException)
            {
                // If portfolioManager is also missing, this throws again and the exception leaves
                // the constructor.
                WorkspaceData_V1(info, context);
            }
        }

        protected void WorkspaceData_V2(SerializationInfo info, StreamingContext context)
        {
            gui = (byte[])info.GetValue("gui", typeof(byte[]));
            WorkspaceData_V1(info, context);
        }

        protected void WorkspaceData_V1(SerializationInfo info, StreamingContext context)
        {
            portfolioManager = (byte[])info.GetValue("portfolioManager", typeof(byte[]));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("version", version);
            info.AddValue("gui", Gui);
            info.AddValue("portfolioManager", PortfolioManager);

            info.AddValue("atopt", atopt);
            info.AddValue("strategy_details", strategy_details);
        }
    }
}
