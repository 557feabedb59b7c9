/*
 * Holds one trader context: account and profile names, the name of a trading plugin, two
 * ATCSSymbol values for the mc and broker sides, an m_controller_id and a manual-trading flag. The
 * constructor stores the seven arguments in the order of the properties array, and each property
 * reads or replaces its field without checks. CManualOrder keeps a reference to an instance of
 * this class.
 */
using System;
using System.Windows.Forms;

namespace eltavio
{
    public class TraderInfo
    {
        private string _account;
        private ATCSSymbol _mc_symbol;
        private ATCSSymbol _broker_symbol;
        private string _profileName;
        private string _tradingPluginName;
        /// <summary>
        /// m_controller_id and isManualTrading are boxed ValueType; a flag stored as true reads
        /// back only through (bool), and a cast to (int) throws InvalidCastException.
        /// </summary>
        private ValueType _m_controller_id;
        private ValueType _isManualTrading;

        public static string[] properties = new string[] { "account", "mc_symbol", "broker_symbol", "profileName", "tradingPluginName", "m_controller_id", "isManualTrading" };

        public TraderInfo(string __account, ATCSSymbol __mc_symbol, ATCSSymbol __broker_symbol, string __profileName, string __tradingPluginName, ValueType __m_controller_id, ValueType __isManualTrading)
        {
            _account = __account;
            _mc_symbol = __mc_symbol;
            _broker_symbol = __broker_symbol;
            _profileName = __profileName;
            _tradingPluginName = __tradingPluginName;
            _m_controller_id = __m_controller_id;
            _isManualTrading = __isManualTrading;
        }
        /// <summary>
        /// Typed String here and string on the field; the two names denote the same type.
        /// </summary>
        public String account
        {
            get { return _account; }
            set { _account = value; }
        }
        public ATCSSymbol mc_symbol
        {
            get { return _mc_symbol; }
            set { _mc_symbol = value; }
        }
        public ATCSSymbol broker_symbol
        {
            get { return _broker_symbol; }
            set { _broker_symbol = value; }
        }
        public String profileName
        {
            get { return _profileName; }
            set { _profileName = value; }
        }
        public String tradingPluginName
        {
            get { return _tradingPluginName; }
            set { _tradingPluginName = value; }
        }
        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }
        public ValueType isManualTrading
        {
            get { return _isManualTrading; }
            set { _isManualTrading = value; }
        }
    }
}
