
/*
 * Names a traded instrument by symbol name and exchange, two strings stored as given; the static
 * property-name list names them in constructor order and is shared by every instance.
 */
namespace eltavio
{
    public class CSymbol
    {
        private string _symbolName;
        private string _exchange;
        public static string[] properties;

        static CSymbol()
        {
            properties = new string[] { "symbolName", "exchange" };
        }

        public CSymbol(string __symbolName, string __exchange)
        {
            _symbolName = __symbolName;
            _exchange = __exchange;
        }

        public string symbolName { get { return _symbolName; } set { _symbolName = value; } }
        public string exchange { get { return _exchange; } set { _exchange = value; } }
    }
}
