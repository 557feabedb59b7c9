/*
 * Defines three plain event carriers, each storing a package id, a controller id and either a
 * ConfirmResult or a command id, all set by the constructor and replaceable through setters with
 * no checks. The two confirm events have identical layouts and differ only by type name, so
 * placed-order and cancel-order confirmations are told apart by type alone. Each class exposes a
 * static array naming its properties in constructor order.
 */
using System;
using CSGeneratorEnums;

namespace eltavio {
	public class OnUserConfirmPlacedOrdersPackageEvent {
		
		/// <summary>
		/// Stored boxed as System.ValueType, so any struct or null fits; reading it back needs a
		/// cast to the type the caller put in, and a wrong cast throws InvalidCastException.
		/// </summary>
		private System.ValueType _packageID;
		///<summary>Embedded type: ConfirmResult</summary>
		private ConfirmResult _confirmResult;
		private System.ValueType _m_controller_id;
		
		public OnUserConfirmPlacedOrdersPackageEvent ( System.ValueType __packageID, ConfirmResult __confirmResult, System.ValueType __m_controller_id) {
			
			_packageID = __packageID;
			_confirmResult = __confirmResult;
			_m_controller_id = __m_controller_id;
			
					
		}
		public System.ValueType packageID {
			get { return _packageID; }
			set {
				_packageID = value;				
			}
		}
		///<summary>Embedded type: ConfirmResult</summary>
		public ConfirmResult confirmResult {
			get { return _confirmResult; }
			set {
				_confirmResult = value;				
			}
		}
		public System.ValueType m_controller_id {
			get { return _m_controller_id; }
			set {
				_m_controller_id = value;				
			}
		}
	
		/// <summary>
		/// Static, so one array is shared by all instances; its order matches the constructor
		/// parameters, so adding a field means updating both.
		/// </summary>
		public static string[] properties = new string[]{"packageID", "confirmResult", "m_controller_id"};	
	
	}
	public class OnUserConfirmCancelOrdersPackageEvent {
		
		private System.ValueType _packageID;
		///<summary>Embedded type: ConfirmResult</summary>
		private ConfirmResult _confirmResult;
		private System.ValueType _m_controller_id;
		
		public OnUserConfirmCancelOrdersPackageEvent ( System.ValueType __packageID, ConfirmResult __confirmResult, System.ValueType __m_controller_id) {
			
			_packageID = __packageID;
			_confirmResult = __confirmResult;
			_m_controller_id = __m_controller_id;
			
					
		}
		public System.ValueType packageID {
			get { return _packageID; }
			set {
				_packageID = value;				
			}
		}
		///<summary>Embedded type: ConfirmResult</summary>
		public ConfirmResult confirmResult {
			get { return _confirmResult; }
			set {
				_confirmResult = value;				
			}
		}
		public System.ValueType m_controller_id {
			get { return _m_controller_id; }
			set {
				_m_controller_id = value;				
			}
		}
	
		public static string[] properties = new string[]{"packageID", "confirmResult", "m_controller_id"};	
	
	}
	/// <summary>
	/// Unlike the two confirm events, this one carries cmdID in the second slot instead of a
	/// ConfirmResult, and its array lists packageID before cmdID, the reverse of
	/// CmdGeneratePackageID.
	/// </summary>
	public class OnUserTurnOffATFromConfirmationDialogEvent {
		
		private System.ValueType _packageID;
		private System.ValueType _cmdID;
		private System.ValueType _m_controller_id;
		
		public OnUserTurnOffATFromConfirmationDialogEvent ( System.ValueType __packageID, System.ValueType __cmdID, System.ValueType __m_controller_id) {
			
			_packageID = __packageID;
			_cmdID = __cmdID;
			_m_controller_id = __m_controller_id;
			
					
		}
		public System.ValueType packageID {
			get { return _packageID; }
			set {
				_packageID = value;				
			}
		}
		public System.ValueType cmdID {
			get { return _cmdID; }
			set {
				_cmdID = value;				
			}
		}
		public System.ValueType m_controller_id {
			get { return _m_controller_id; }
			set {
				_m_controller_id = value;				
			}
		}
	
		public static string[] properties = new string[]{"packageID", "cmdID", "m_controller_id"};	
	
	}
}
