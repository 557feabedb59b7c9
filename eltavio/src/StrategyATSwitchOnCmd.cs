/*
 * Bundles a command identifier with one StrategyProperties object and one ATBrokerSettings value.
 * It uses the same field, get/set property and properties name-list pattern as the other records,
 * with names listed in constructor order.
 */
using System;

namespace eltavio
{
	public class StrategyATSwitchOnCmd
	{
		public static string[] properties = null;
		private System.ValueType _cmdID;
		/// <summary>
		/// Holds a reference to the StrategyProperties instance passed in, not a copy, so changes
		/// made through either reference show up in both.
		/// </summary>
		private StrategyProperties _StrategyProperties;
		private ATBrokerSettings _ATBrokerSetting;

		static StrategyATSwitchOnCmd()
		{
			properties = new string[3];
			properties[0] = "cmdID";
			properties[1] = "StrategyProperties";
			properties[2] = "ATBrokerSetting";
		}

		public StrategyATSwitchOnCmd(System.ValueType __cmdID, StrategyProperties __StrategyProperties, ATBrokerSettings __ATBrokerSetting)
		{
			this._cmdID = __cmdID;
			this._StrategyProperties = __StrategyProperties;
			this._ATBrokerSetting = __ATBrokerSetting;
		}

		public System.ValueType cmdID
		{
			get
			{
				return _cmdID;
			}
			set
			{
				_cmdID = value;
			}
		}
		public StrategyProperties StrategyProperties
		{
			get
			{
				return _StrategyProperties;
			}
			set
			{
				_StrategyProperties = value;
			}
		}
		public ATBrokerSettings ATBrokerSetting
		{
			get
			{
				return _ATBrokerSetting;
			}
			set
			{
				_ATBrokerSetting = value;
			}
		}
	}
}
