/*
 * Describes one order inside a package. It holds its ATOrderID, order type, quantity, stop and
 * limit prices, amount, percent, two EIOGCalculationMode settings with a per-bar count, a link to
 * an entry ATOrderID, a contract mode and three more boxed values. The constructor copies fifteen
 * arguments into fields in declaration order, and every property is a plain get/set over one
 * field. No value is checked, defaulted or derived from another. A caller that sets quantity,
 * amount and percent together gets all three stored side by side.
 */
using System;

namespace eltavio
{
    public class OrderPackOrder
    {
        /// <summary>
        /// Arguments are positional and several neighbours share the type ValueType. Swapping
        /// StopPrice and LimitPrice, or amount and percent, compiles without error and is stored as
        /// given; named arguments such as __LimitPrice: avoid this.
        /// </summary>
        public OrderPackOrder(
            ATOrderID __orderID, 
            CSGeneratorEnums.EMCOrderType __orderType, 
            ValueType __quantity, 
            ValueType __StopPrice, 
            ValueType __LimitPrice, 
            ValueType __amount, 
            ValueType __percent, 
            CSGeneratorEnums.EIOGCalculationMode __iogEntry, 
            CSGeneratorEnums.EIOGCalculationMode __iogExit,
            ValueType __iogTimesPerBar, 
            ATOrderID __correspondingEntryID, 
            CSGeneratorEnums.ECalcContractMode __calcContractsMode, 
            ValueType __lltag, 
            ValueType __kill_exit_after_fill, 
            ValueType __src_contracts
            )
        {
            // orderID and correspondingEntryID keep the caller's ATOrderID references. Changing
            // SignalID or OrderID on that object afterwards changes what this order reports.
            _orderID = __orderID;
            _orderType = __orderType;
            _quantity = __quantity;
            _StopPrice = __StopPrice;
            _LimitPrice = __LimitPrice;
            _amount = __amount;
            _percent = __percent;
            _iogEntry = __iogEntry;
            _iogExit = __iogExit;
            _iogTimesPerBar = __iogTimesPerBar;
            _correspondingEntryID = __correspondingEntryID;
            _calcContractsMode = __calcContractsMode;
            _lltag = __lltag;
            _kill_exit_after_fill = __kill_exit_after_fill;
            _src_contracts = __src_contracts;
        }

        public ATOrderID orderID
        {
            get 
            {
                return _orderID;
            }
            set
            {
                _orderID = value;
            }
        }

        public CSGeneratorEnums.EMCOrderType orderType
        {
            get 
            {
                return _orderType;
            }
            set
            {
                _orderType = value;
            }
        }

        /// <summary>
        /// The value is boxed. A quantity passed as the int 5 must be read back with (int), because
        /// unboxing it as long or double throws InvalidCastException.
        /// </summary>
        public ValueType quantity
        {
            get 
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
            }
        }

        /// <summary>
        /// StopPrice and LimitPrice are independent slots. Nothing here requires either one to be
        /// set for any orderType, and null is stored like any other value.
        /// </summary>
        public ValueType StopPrice
        {
            get 
            {
                return _StopPrice;
            }
            set
            {
                _StopPrice = value;
            }
        }

        public ValueType LimitPrice
        {
            get 
            {
                return _LimitPrice;
            }
            set
            {
                _LimitPrice = value;
            }
        }

        public ValueType amount
        {
            get 
            {
                return _amount;
            }
            set
            {
                _amount = value;
            }
        }

        public ValueType percent
        {
            get 
            {
                return _percent;
            }
            set
            {
                _percent = value;
            }
        }

        /// <summary>
        /// iogEntry and iogExit share one enum type but are separate fields, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public CSGeneratorEnums.EIOGCalculationMode iogEntry
        {
            get 
            {
                return _iogEntry;
            }
            set
            {
                _iogEntry = value;
            }
        }

        public CSGeneratorEnums.EIOGCalculationMode iogExit
        {
            get 
            {
                return _iogExit;
            }
            set
            {
                _iogExit = value;
            }
        }

        public ValueType iogTimesPerBar
        {
            get 
            {
                return _iogTimesPerBar;
            }
            set
            {
                _iogTimesPerBar = value;
            }
        }

        /// <summary>
        /// May point to the same ATOrderID instance as orderID; the two properties would then
        /// change together.
        /// </summary>
        public ATOrderID correspondingEntryID
        {
            get 
            {
                return _correspondingEntryID;
            }
            set
            {
                _correspondingEntryID = value;
            }
        }

        public CSGeneratorEnums.ECalcContractMode calcContractsMode
        {
            get 
            {
                return _calcContractsMode;
            }
            set
            {
                _calcContractsMode = value;
            }
        }

        public ValueType lltag
        {
            get 
            {
                return _lltag;
            }
            set
            {
                _lltag = value;
            }
        }

        /// <summary>
        /// Holds whatever struct the caller boxed. A bool true and an int 1 are different boxed
        /// types here, and each needs its own cast when read.
        /// </summary>
        public ValueType kill_exit_after_fill
        {
            get 
            {
                return _kill_exit_after_fill;
            }
            set
            {
                _kill_exit_after_fill = value;
            }
        }

        public ValueType src_contracts
        {
            get 
            {
                return _src_contracts;
            }
            set
            {
                _src_contracts = value;
            }
        }


        private ATOrderID _orderID;
        private CSGeneratorEnums.EMCOrderType _orderType;
        private ValueType _quantity;
        private ValueType _StopPrice;
        private ValueType _LimitPrice;
        private ValueType _amount;
        private ValueType _percent;
        private CSGeneratorEnums.EIOGCalculationMode _iogEntry;
        private CSGeneratorEnums.EIOGCalculationMode _iogExit;
        private ValueType _iogTimesPerBar;
        private ATOrderID _correspondingEntryID;
        private CSGeneratorEnums.ECalcContractMode _calcContractsMode;
        private ValueType _lltag;
        private ValueType _kill_exit_after_fill;
        private ValueType _src_contracts;
        /// <summary>
        /// Lists fifteen names in the same order as the constructor parameters; the list must be
        /// edited by hand when a property is added or renamed.
        /// </summary>
        static public string[] properties = new string[] {
        "orderID",
        "orderType",
        "quantity",
        "StopPrice",
        "LimitPrice",
        "amount",
        "percent",
        "iogEntry",
        "iogExit",
        "iogTimesPerBar",
        "correspondingEntryID",
        "calcContractsMode",
        "lltag",
        "kill_exit_after_fill",
        "src_contracts"};
    }
}
