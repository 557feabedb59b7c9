/*
 * Records the state of one manual order: identifiers, an OrderStatus, timestamps, contract counts,
 * limit, stop and average fill prices, a broker-side id, trader details, time-in-force settings,
 * an ATMStrategyInfo object, an OCO id and a tag. The constructor takes all nineteen values in the
 * same order as the properties array and stores them unchanged, and every property is a plain
 * read-write pass-through. Most numeric and date fields are typed ValueType, so callers box values
 * in and must unbox to the same type on the way out. filled_contracts is stored without any
 * comparison to contracts.
 */
using System;
using eltavio;

namespace eltavio
{
    public class CManualOrder
    {
        /// <summary>
        /// Boxed ValueType fields accept any struct and also null, which a direct unbox such as
        /// (int)orderID turns into a NullReferenceException.
        /// </summary>
        private ValueType _orderID;
        private ValueType _m_controller_id;
        /// <summary>
        /// status and tif are typed enums rather than boxed values, so they can't be null and need
        /// no cast when read.
        /// </summary>
        private CSGeneratorEnums.OrderStatus _status;
        private ValueType _birthDate;
        private ValueType _deathDate;
        private ValueType _type;
        private ValueType _contracts;
        private ValueType _filled_contracts;
        private ValueType _limit_price;
        private ValueType _stop_price;
        private ValueType _avg_fill_price;
        private String _broker_spec_id;
        /// <summary>
        /// traderInfo holds a reference to a TraderInfo object; changing that object's fields shows
        /// up through every order that points to it.
        /// </summary>
        private TraderInfo _traderInfo;

        private ValueType _mcID;
        private CSGeneratorEnums.MTPA_OrdrTimeInForce _tif;
        private ValueType _tifDate;
        /// <summary>
        /// atmID holds an ATMStrategyInfo object; OCOID and broker_spec_id are strings and may be
        /// null or empty as passed.
        /// </summary>
        private ATMStrategyInfo _atmID;
        private String _OCOID;
        private ValueType _llTag;

        /// <summary>
        /// Lists the nineteen property names in constructor order; a renamed or added property
        /// needs a matching change here for the two to stay aligned.
        /// </summary>
        public static string[] properties = new string[] { "orderID", "m_controller_id", "status", "birthDate", "deathDate", "type", "contracts", "filled_contracts", "limit_price", "stop_price", "avg_fill_price", "broker_spec_id", "traderInfo", "mcID", "tif", "tifDate", "atmID", "OCOID", "llTag" };

        /// <summary>
        /// Assigns every argument straight to its field with no checks, so null, negative or
        /// out-of-range values are kept as given.
        /// </summary>
        public CManualOrder(ValueType __orderID, ValueType __m_controller_id, CSGeneratorEnums.OrderStatus __status, ValueType __birthDate, ValueType __deathDate, ValueType __type, ValueType __contracts, ValueType __filled_contracts, ValueType __limit_price, ValueType __stop_price, ValueType __avg_fill_price, String __broker_spec_id, TraderInfo __traderInfo, ValueType __mcID, CSGeneratorEnums.MTPA_OrdrTimeInForce __tif, ValueType __tifDate, ATMStrategyInfo __atmID, String __OCOID, ValueType __llTag)
        {
            _orderID = __orderID;
            _m_controller_id = __m_controller_id;
            _status = __status;
            _birthDate = __birthDate;
            _deathDate = __deathDate;
            _type = __type;
            _contracts = __contracts;
            _filled_contracts = __filled_contracts;
            _limit_price = __limit_price;
            _stop_price = __stop_price;
            _avg_fill_price = __avg_fill_price;
            _broker_spec_id = __broker_spec_id;
            _traderInfo = __traderInfo;
            _mcID = __mcID;
            _tif = __tif;
            _tifDate = __tifDate;
            _atmID = __atmID;
            _OCOID = __OCOID;
            _llTag = __llTag;
        }
        public ValueType orderID
        {
            get { return _orderID; }
            set { _orderID = value; }
        }
        public ValueType m_controller_id
        {
            get { return _m_controller_id; }
            set { _m_controller_id = value; }
        }
        public CSGeneratorEnums.OrderStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        public ValueType birthDate
        {
            get { return _birthDate; }
            set { _birthDate = value; }
        }
        public ValueType deathDate
        {
            get { return _deathDate; }
            set { _deathDate = value; }
        }
        public ValueType type
        {
            get { return _type; }
            set { _type = value; }
        }
        public ValueType contracts
        {
            get { return _contracts; }
            set { _contracts = value; }
        }
        public ValueType filled_contracts
        {
            get { return _filled_contracts; }
            set { _filled_contracts = value; }
        }
        /// <summary>
        /// limit_price and stop_price are independent boxed values; the class does not relate them
        /// to type or to each other.
        /// </summary>
        public ValueType limit_price
        {
            get { return _limit_price; }
            set { _limit_price = value; }
        }
        public ValueType stop_price
        {
            get { return _stop_price; }
            set { _stop_price = value; }
        }
        public ValueType avg_fill_price
        {
            get { return _avg_fill_price; }
            set { _avg_fill_price = value; }
        }
        public String broker_spec_id
        {
            get { return _broker_spec_id; }
            set { _broker_spec_id = value; }
        }
        public TraderInfo traderInfo
        {
            get { return _traderInfo; }
            set { _traderInfo = value; }
        }
        public ValueType mcID
        {
            get { return _mcID; }
            set { _mcID = value; }
        }
        public CSGeneratorEnums.MTPA_OrdrTimeInForce tif
        {
            get { return _tif; }
            set { _tif = value; }
        }
        public ValueType tifDate
        {
            get { return _tifDate; }
            set { _tifDate = value; }
        }
        public ATMStrategyInfo atmID
        {
            get { return _atmID; }
            set { _atmID = value; }
        }
        public String OCOID
        {
            get { return _OCOID; }
            set { _OCOID = value; }
        }
        public ValueType llTag
        {
            get { return _llTag; }
            set { _llTag = value; }
        }
    }
}
