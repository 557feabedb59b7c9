using System;

namespace eltavio
{
    /// <summary>
    /// To CAutoTradingManager
    /// </summary>
    public class CCloseATPositionCmd
    {
        private ValueType _m_controller_id;
        private ValueType _packageID;

        /// <summary>
        /// Two-field message: controller id, then package id.
        /// </summary>
        public static string[] properties;

        static CCloseATPositionCmd()
        {
            properties = new string[] { "m_controller_id", "packageID" };
        }

        public CCloseATPositionCmd(ValueType __m_controller_id, ValueType __packageID)
        {
            _m_controller_id = __m_controller_id;
            _packageID = __packageID;
        }

        /// <summary>
        /// pointer to Instance of CAutoTradingManager; for EA internal managing agent receiving externl events;
        /// </summary>
        public ValueType m_controller_id { get { return _m_controller_id; } set { _m_controller_id = value; } }

        /// <summary>
        /// Current value: CC_ON_TIME;
        /// </summary>
        public ValueType packageID { get { return _packageID; } set { _packageID = value; } }
    }
}
