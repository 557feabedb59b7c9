/*
 * Describes one orders-package command: controller and package identifiers, three CSGeneratorEnums
 * settings, and an orders count. The constructor copies each argument into a private field, and
 * the properties read and replace those fields directly. It holds no orders itself, and nothing
 * here compares OrdersCount with any array. m_controller_id and packageID have the same names and
 * ValueType as in ATAcceptedOrdersColl, but nothing here links the two classes.
 */
using System;

namespace eltavio
{
    public class OnOrderPackCmd
    {
        /// <summary>
        /// The three enum parameters are value types and cannot be null, while the ValueType ones
        /// can. An integer cast to one of these enums is stored even if it matches none of the
        /// enum's declared members.
        /// </summary>
        public OnOrderPackCmd(
            ValueType __m_controller_id, 
            ValueType __packageID, 
            CSGeneratorEnums.EOrdersPackType __packageType, 
            CSGeneratorEnums.BarPosition __barPosition, 
            CSGeneratorEnums.SpecOrderMode __specOrderMode, 
            ValueType __OrdersCount
            )
        {
            _m_controller_id = __m_controller_id;
            _packageID = __packageID;
            _packageType = __packageType;
            _barPosition = __barPosition;
            _specOrderMode = __specOrderMode;
            _OrdersCount = __OrdersCount;
        }

        public ValueType m_controller_id
        {
            get 
            {
                return _m_controller_id;
            }
            set
            {
                _m_controller_id = value;
            }
        }

        public ValueType packageID
        {
            get 
            {
                return _packageID;
            }
            set
            {
                _packageID = value;
            }
        }

        public CSGeneratorEnums.EOrdersPackType packageType
        {
            get 
            {
                return _packageType;
            }
            set
            {
                _packageType = value;
            }
        }

        public CSGeneratorEnums.BarPosition barPosition
        {
            get 
            {
                return _barPosition;
            }
            set
            {
                _barPosition = value;
            }
        }

        public CSGeneratorEnums.SpecOrderMode specOrderMode
        {
            get 
            {
                return _specOrderMode;
            }
            set
            {
                _specOrderMode = value;
            }
        }

        public ValueType OrdersCount
        {
            get 
            {
                return _OrdersCount;
            }
            set
            {
                _OrdersCount = value;
            }
        }


        private ValueType _m_controller_id;
        private ValueType _packageID;
        private CSGeneratorEnums.EOrdersPackType _packageType;
        private CSGeneratorEnums.BarPosition _barPosition;
        private CSGeneratorEnums.SpecOrderMode _specOrderMode;
        private ValueType _OrdersCount;
        /// <summary>
        /// Lists six names in the order of the constructor parameters. The array is a public static
        /// field that is not readonly, so one array is shared by all instances and can be replaced
        /// or edited from outside.
        /// </summary>
        static public string[] properties = new string[] {
        "m_controller_id",
        "packageID",
        "packageType",
        "barPosition",
        "specOrderMode",
        "OrdersCount"};
    }
}
