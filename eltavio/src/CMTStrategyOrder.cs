/*
 * Wraps a single order name string, set by the constructor and replaceable through the orderName
 * property; null is stored as given.
 */
using System;

namespace eltavio
{
    public class CMTStrategyOrder
    {
        private String _orderName;

        public static string[] properties = new string[] { "orderName" };

        public CMTStrategyOrder(String __orderName)
        {
            _orderName = __orderName;
        }
        public String orderName
        {
            set { _orderName = value; }
            get { return _orderName; }
        }
    }
}
