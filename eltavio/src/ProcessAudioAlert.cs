using System;

namespace eltavio
{
	public class ProcessAudioAlert
	{
		public ProcessAudioAlert(System.ValueType __cmdID, System.ValueType __PlaySoundFlags, string __sound_file, System.ValueType __result)
		{
			this._cmdID = __cmdID;
			this._PlaySoundFlags = __PlaySoundFlags;
			this._sound_file = __sound_file;
			this._result = __result;
		}
		public System.ValueType cmdID
		{
			get
			{
				return this._cmdID;
			}

			set
			{
				this._cmdID = value;
			}
		}
		public System.ValueType PlaySoundFlags
		{
			get
			{
				return this._PlaySoundFlags;
			}

			set
			{
				this._PlaySoundFlags = value;
			}
		}
		public string sound_file
		{
			get
			{
				return this._sound_file;
			}

			set
			{
				this._sound_file = value;
			}
		}
		public System.ValueType result
		{
			get
			{
				return this._result;
			}

			set
			{
				this._result = value;
			}
		}
		private System.ValueType _cmdID;
		private System.ValueType _PlaySoundFlags;
		private string _sound_file;
		private System.ValueType _result;
		/// <summary>
		/// The order here sets the order of the ';'-separated fields that ToGarmeRa writes. A null or
		/// empty sound_file keeps its slot but leaves it blank, giving cmdID;flags;;result.
		/// Reordering this list changes every logged line.
		/// </summary>
		public static string[] properties = {"cmdID", "PlaySoundFlags", "sound_file", "result"};
	}
}
