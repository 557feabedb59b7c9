/*
 * Carries a command, package and controller id as boxed values, set by the constructor and
 * replaceable through unchecked setters; a static array names the properties in constructor order.
 */
using System;
using CSGeneratorEnums;

namespace eltavio {
	public class CmdGeneratePackageID {
		
		/// <summary>
		/// A System.ValueType field holds any boxed struct or null, so callers must cast back to
		/// the type they stored.
		/// </summary>
		private System.ValueType _cmdID;
		private System.ValueType _packageID;
		private System.ValueType _m_controller_id;
		
		public CmdGeneratePackageID ( System.ValueType __cmdID, System.ValueType __packageID, System.ValueType __m_controller_id) {
			
			_cmdID = __cmdID;
			_packageID = __packageID;
			_m_controller_id = __m_controller_id;
			
					
		}
		public System.ValueType cmdID {
			get { return _cmdID; }
			set {
				_cmdID = value;				
			}
		}
		public System.ValueType packageID {
			get { return _packageID; }
			set {
				_packageID = value;				
			}
		}
		public System.ValueType m_controller_id {
			get { return _m_controller_id; }
			set {
				_m_controller_id = value;				
			}
		}
	
		public static string[] properties = new string[]{"cmdID", "packageID", "m_controller_id"};	
	
	}
}
