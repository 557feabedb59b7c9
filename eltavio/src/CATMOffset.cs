/*
 * Describes one offset rule: an order action and category, two enum settings for offset mode and
 * type, three boxed values and a link to an ATMOrderLevel. The constructor copies all eight
 * arguments as given, and each property reads or replaces its field with no validation, so callers
 * decide which combinations make sense. CATMOffset instances are reused by the command classes in
 * this program as stop, limit, trigger, loss, profit, buy and sell offsets.
 */
using System;

namespace eltavio
{
    public class CATMOffset
    {
        private CSGeneratorEnums.MTPA_OrdrActn _action;
        private CSGeneratorEnums.MTPA_OrdrCtgry _category;

        private CSGeneratorEnums.eOffsetMode _offsetMode;
        private CSGeneratorEnums.eOffsetType _offsetType;

        /// <summary>
        /// offSetValue, priceValue and isEnabled are boxed; storing 2 and later reading
        /// (double)offSetValue throws InvalidCastException because unboxing needs the exact stored
        /// type, here int.
        /// </summary>
        private ValueType _offSetValue;
        private ValueType _priceValue;
        private ValueType _isEnabled;

        /// <summary>
        /// Holds a reference to the ATMOrderLevel object, so changes made through either holder are
        /// seen by both.
        /// </summary>
        private ATMOrderLevel _orderLevel;

        public static string[] properties = new string[] { "action", "category", "offsetMode", "offsetType", "offSetValue", "priceValue", "isEnabled", "orderLevel" };

        public CATMOffset(CSGeneratorEnums.MTPA_OrdrActn __action, CSGeneratorEnums.MTPA_OrdrCtgry __category, CSGeneratorEnums.eOffsetMode __offsetMode, CSGeneratorEnums.eOffsetType __offsetType, ValueType __offSetValue, ValueType __priceValue, ValueType __isEnabled, ATMOrderLevel __orderLevel)
        {
            _action = __action;
            _category = __category;
            _offsetMode = __offsetMode;
            _offsetType = __offsetType;
            _offSetValue = __offSetValue;
            _priceValue = __priceValue;
            _isEnabled = __isEnabled;
            _orderLevel = __orderLevel;
        }
        public CSGeneratorEnums.MTPA_OrdrActn action
        {
            get { return _action; }
            set { _action = value; }
        }
        public CSGeneratorEnums.MTPA_OrdrCtgry category
        {
            get { return _category; }
            set { _category = value; }
        }
        public CSGeneratorEnums.eOffsetMode offsetMode
        {
            get { return _offsetMode; }
            set { _offsetMode = value; }
        }
        public CSGeneratorEnums.eOffsetType offsetType
        {
            get { return _offsetType; }
            set { _offsetType = value; }
        }
        public ValueType offSetValue
        {
            get { return _offSetValue; }
            set { _offSetValue = value; }
        }
        public ValueType priceValue
        {
            get { return _priceValue; }
            set { _priceValue = value; }
        }
        public ValueType isEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        public ATMOrderLevel orderLevel
        {
            get { return _orderLevel; }
            set { _orderLevel = value; }
        }
    }
}
