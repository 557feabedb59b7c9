/*
 * Reads trace settings from the current user's registry, turns objects into ';'-separated text,
 * and writes trace events to a UTF-8 log file that moves to a numbered file once it grows past a
 * size limit. RegistrySettings reads string values under Software\<company>\BugSlayer and treats
 * each one as true only if it equals "True", ignoring case. GarmeRaObject.ToGarmeRa either hands
 * off to an ITALogObject or uses reflection to walk the public static "properties" array of the
 * object's type. Before each TraceEvent, TextWriterTraceListenerExt checks the file size, then
 * writes either one native-format line or a header, message and footer. Trading-activity tracing
 * stays off until EnableGarmeRa sets a static flag shared by all instances.
 */
#define TRACE
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace BugSlayerClientNET
{

internal class RegistrySettings
{
	private const string strTrue = "True";
	private const string strFalse = "False";

	public RegistrySettings()
	{
		// OpenSubKey returns null for a missing key, so the first GetValue throws and the catch
		// ends reading. Fields already read keep their values; the rest stay false, or null for
		// Directory.
		RegistryKey registryKey = null;
		try
		{
			string keyPath = "Software\\" + ProductPathInfo.ProductPathInfo.CompanyName + "\\BugSlayer";
			registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
			m_Force_Show_Errors = CompareLines(strTrue, (string)registryKey.GetValue("BugSlayer\\Force Show Errors"));
			m_Trace_Print_Thread_Id = CompareLines(strTrue, (string)registryKey.GetValue("Trace\\Print Thread Id"));
			m_Trace_Print_Time_Marker = CompareLines(strTrue, (string)registryKey.GetValue("Trace\\Print Time Marker"));
			// Only Native Format and CallStack have defaults when the value is absent. The other
			// values come back as null and compare to false.
			m_Trace_Print_Native_Format = CompareLines(strTrue, (string)registryKey.GetValue("Trace\\Print Native Format", strTrue));
			m_Trace_Print_CallStack = CompareLines(strTrue, (string)registryKey.GetValue("Trace\\Print CallStack", strFalse));
			m_Directory = (string)registryKey.GetValue("BugSlayer\\Log Directory");
		}
		catch(Exception)
		{
		}
	}

	private static bool CompareLines(string expected, string value)
	{
		// Passing true ignores case, so "true" and "TRUE" both match. A null value never matches.
		return 0 == string.Compare(expected, value, true);
	}

	public bool Force_Show_Errors
	{
		get
		{
			return m_Force_Show_Errors;
		}

		set
		{
			m_Force_Show_Errors = value;
		}
	}

	public bool Trace_Print_Thread_Id
	{
		get
		{
			return m_Trace_Print_Thread_Id;
		}

		set
		{
			m_Trace_Print_Thread_Id = value;
		}
	}

	public bool Trace_Print_Time_Marker
	{
		get
		{
			return m_Trace_Print_Time_Marker;
		}

		set
		{
			m_Trace_Print_Time_Marker = value;
		}
	}

	public bool Trace_Print_Native_Format
	{
		get
		{
			return m_Trace_Print_Native_Format;
		}

		set
		{
			m_Trace_Print_Native_Format = value;
		}
	}

	public bool Trace_Print_CallStack
	{
		get
		{
			return m_Trace_Print_CallStack;
		}

		set
		{
			m_Trace_Print_CallStack = value;
		}
	}

	public string Directory
	{
		get
		{
			return m_Directory;
		}
	}

	public bool m_Force_Show_Errors;
	public bool m_Trace_Print_Thread_Id;
	public bool m_Trace_Print_Time_Marker;
	public bool m_Trace_Print_Native_Format;
	public bool m_Trace_Print_CallStack;
	public string m_Directory;
}

}



namespace BugSlayerClientNET
{

public partial class GarmeRaObject : ITALogObject
{
	public GarmeRaObject(object _tal_struct)
	{
		m_object = _tal_struct;
	}

	/// <summary>
	/// The type must declare a public static field named "properties". The result has one slot per
	/// listed name, in list order. For example, {"cmdID", "PlaySoundFlags", "sound_file", "result"}
	/// with an empty sound_file gives slots a;b;;d.
	/// </summary>
	public static string ToGarmeRa(object _struct)
	{
		string res = "";
		ITALogObject inst = _struct as ITALogObject;
		if(inst != null)
		{
			return inst.ToGarmeRa();
		}
		// A null _struct passes the as-cast and throws here, so callers must not pass null.
		Type st = _struct.GetType();
		FieldInfo props = st.GetField("properties");
		Array arr = (Array)props.GetValue(null);

		string delimiter = "";
		for(int i=0; i<arr.Length; ++i)
		{
			string prop_name = (string)(arr.GetValue(i));

			// delimiter becomes non-empty after the first name, so each later slot gets a ';' even
			// when it is skipped. Three names always give two separators.
			if(delimiter.Length != 0)
				res += ";";

			PropertyInfo prop_info = st.GetProperty(prop_name);
			delimiter = ";";

			if(prop_info != null)
			{
				// Null or empty strings are skipped but keep their slot. A name with no public
				// property also leaves an empty slot.
				if(prop_info.PropertyType.Name == "String")
				{
					string tmp = (string)(prop_info.GetValue(_struct, null));
					if(tmp == null || tmp.Length == 0)
						continue;
				}
				res += ToGarmeRaString(prop_info.GetValue(_struct, null));
			}
		}
		return res;
	}

	/// <summary>
	/// Returns "" when no object is wrapped. A wrapped ITALogObject handles its own formatting
	/// through the static path.
	/// </summary>
	public virtual string ToGarmeRa()
	{
		object content = this.m_object;
		if(null == content)
			return "";
		return GarmeRaObject.ToGarmeRa(content);
	}

	private object m_object;
}

}
namespace BugSlayerClientNET
{

// This class extends the standard TextWriterTraceListener to allow for
// the trace listener to check that the log file does not exceed a certain
// predetermined size, the maximum size.  If the log file does exceed the
// maximum size, then a new log file is created whose filename is has an
// index appended to it.
public partial class TextWriterTraceListenerExt : TextWriterTraceListener
{
	/// <summary>
	/// The file opens in append mode. If the writer or the hash object throws, the finally disposes
	/// the base and the exception still propagates.
	/// </summary>
	public TextWriterTraceListenerExt(string _path, bool isTraceNativeFormat)
	{
		bool constructed = false;
		try
		{
			this.TraceOutputOptions =
					TraceOptions.Callstack
					| TraceOptions.DateTime
					| TraceOptions.ProcessId
					| TraceOptions.ThreadId;

			m_fileName = _path;
			// This is the original path length. Rollover uses it to cut every later name back to
			// the base name.
			m_nameSize = _path.Length;
			m_isTraceNativeFormat = isTraceNativeFormat;

			Writer = new StreamWriter(m_fileName, true, System.Text.Encoding.UTF8);
			m_hash_updater = new trading_activity_log.TradingActivityHash();
			constructed = true;
		}
		finally
		{
			if(!constructed)
				base.Dispose(true);
		}
	}

	private void ReleaseResources()
	{
		Writer.Flush();
		Writer.Close();
		IDisposable hash = m_hash_updater as IDisposable;
		if(hash != null)
			hash.Dispose();
		m_hash_updater = null;
	}

	/// <summary>
	/// Returns true if any bit of opts is set.
	/// </summary>
	private bool IsEnabled(TraceOptions opts) {return (this.TraceOutputOptions & opts) != 0;}

	public void TraceTradingActivity(string _type, ITALogObject _p1)
	{
		// Nothing is written until EnableGarmeRa has run, or when the type is null or empty. Once
		// past this check, _p1 must not be null.
		if(m_UseGarmeRa && !string.IsNullOrEmpty(_type))
		{
			List<string> _p2 = new List<string>();
			_p2.Add(_p1.ToGarmeRa());
			TraceTradingActivity_(_type, _p2);
		}
	}

	public void TraceTradingActivityStr(string _type, string _msg)
	{
		if(m_UseGarmeRa && !string.IsNullOrEmpty(_type))
		{
			List<string> _p2 = new List<string>();
			_p2.Add(_msg);
			TraceTradingActivity_(_type, _p2);
		}
	}

	/// <summary>
	/// The flag is static, so this turns tracing on for every instance. The shown code never turns
	/// it off.
	/// </summary>
	public void EnableGarmeRa()
	{
		m_UseGarmeRa = true;
	}

    // Traces an event.  This method will ensure that the log file size
	// does not exceed the maximum file size before writing to the file.
	public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id)
	{
		// Before we write ensure that we are not about the exceed the
		// maximum log file size
		this.CheckSizeExceed();

		// A null Filter lets every event through.
		if (this.Filter == null || this.Filter.ShouldTrace(eventCache, source, eventType, id, null, null, null, null))
		{
			// m_isTraceNativeFormat is static and each constructor overwrites it, so the last
			// listener built decides the format for all of them.
			if(m_isTraceNativeFormat)
				WriteAsNativeFormat(eventCache, eventType, "");
			else
			{
				WriteHeader(source, eventType, id);
				WriteFooter(eventCache,eventType);
			}
		}

	}

	public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
	{
		// Before we write ensure that we are not about the exceed the
		// maximum log file size
		this.CheckSizeExceed();

		if (this.Filter == null || this.Filter.ShouldTrace(eventCache, source, eventType, id, message, null, null, null))
		{
			if(m_isTraceNativeFormat)
				WriteAsNativeFormat(eventCache, eventType, message);
			else
			{
				WriteHeader(source, eventType, id);
				this.WriteLine(message);
				WriteFooter(eventCache,eventType);
			}
		}
	}

	public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string _format, params object[] _objs)
	{
		// Formats with the current culture and reuses the message overload, so the size check and
		// filter run only once. A null format throws.
		this.TraceEvent(eventCache, source, eventType, id, string.Format(_format, _objs));
	}

	private void WriteAsNativeFormat(TraceEventCache eventCache, TraceEventType eventType, string message)
	{
		string logLine = makeLogLineNative(eventCache, eventType, message);

		this.WriteLine(logLine);

		if ( eventCache != null )
		{
			// The constructor enables Callstack, so any event that has a cache gets an indented
			// Callstack line. That changes only if TraceOutputOptions changes.
			this.IndentLevel = this.IndentLevel + 1;
			if( IsEnabled(TraceOptions.Callstack ) || eventType == TraceEventType.Error ) {this.WriteLine(("Callstack=" + eventCache.Callstack));}
			this.IndentLevel = this.IndentLevel - 1;
		}
	}

	private void WriteFooter(TraceEventCache eventCache, TraceEventType eventType)
	{
		// With the constructor's options, the footer gives ProcessId, ThreadId, DateTime and
		// Callstack. LogicalOperationStack and Timestamp appear only if a caller adds those
		// options.
		if ( eventCache != null )
		{
			this.IndentLevel = this.IndentLevel + 1;
			if( IsEnabled(TraceOptions.ProcessId ) ) {this.WriteLine(("ProcessId=" + eventCache.ProcessId)); }
			if( IsEnabled(TraceOptions.LogicalOperationStack ) )
			{
				this.Write("LogicalOperationStack=");
				bool firstTime = true;
				// Copying into a new Stack reverses the enumeration order, so the outermost
				// operation prints first.
				foreach ( object current in new Stack( eventCache.LogicalOperationStack ) )
				{
					if ( !firstTime )
					{
						this.Write(", ");
					}
					else
					{
						firstTime = false;
					}

					this.Write(current.ToString());
				}

				this.WriteLine(string.Empty);
			}

			if( IsEnabled(TraceOptions.ThreadId ) ) {this.WriteLine(("ThreadId=" + eventCache.ThreadId)); }
			// Converts to local time and writes the ISO 8601 round-trip "o" format in invariant
			// culture.
			if( IsEnabled(TraceOptions.DateTime ) ) {this.WriteLine(("DateTime=" + eventCache.DateTime.ToLocalTime().ToString("o", CultureInfo.InvariantCulture))); }
			if( IsEnabled(TraceOptions.Timestamp ) ) {this.WriteLine(("Timestamp=" + eventCache.Timestamp)); }
			if(IsEnabled(TraceOptions.Callstack) || eventType == TraceEventType.Error) {this.WriteLine(("Callstack=" + eventCache.Callstack));}
			this.IndentLevel = this.IndentLevel - 1;
		}
	}

	private void WriteHeader(string source, TraceEventType eventType, int id)
	{
		// Writes no newline, so the message shares this line. Source "App", Error and id 7 give
		// "App Error: 7 : ".
		this.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1}: {2} : ", new object[] {source, eventType.ToString(), id.ToString(CultureInfo.InvariantCulture) }));
	}

	// Check to see if the size of the current log file exceeds the maximum
	// allowed size.
	private void CheckSizeExceed()
	{
		Exception exc = null;

		try
		{
			FileInfo temp = new FileInfo(m_fileName);

			// Check to see if the log file exists and exceeds the maximum log file size.
			if (temp.Exists && temp.Length > m_MaxLogFileSize)
			{
				// Strips four characters from the original length and then adds index + ".txt".
				// For example "log.txt" (7) becomes "log", then "log1.txt", and later "log2.txt".
				m_fileName = m_fileName.Remove(m_nameSize - 4);

				// The index is static, so numbering continues across all listener instances.
				++m_BackupIndex;

				m_fileName = m_fileName + m_BackupIndex.ToString() + ".txt";

				TextWriter previous = Writer;
				// The new writer opens before the old one closes. Because it appends, an existing
				// numbered file keeps growing.
				Writer = new StreamWriter(m_fileName, true, System.Text.Encoding.UTF8);
				previous.Flush();
				previous.Close();
			}
		}
		catch (Exception e)
		{
			// A failure is reported through Trace and writing continues with the current file.
			exc = e;
			Trace.TraceError("TextWriterTraceListenerExt::CheckSizeExceed exc: {0}", new object[] {exc.Message});
		}
	}

	protected override void Dispose(bool disposing)
	{
		// The base dispose sits in finally, so it still runs if Flush or Close throws.
		if (disposing)
		{
			try
			{
				ReleaseResources();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}

	private static bool m_UseGarmeRa = false;
	private string m_fileName;
	private int m_nameSize;
	/// <summary>
	/// 100 MB is 104,857,600 bytes. The size is checked before writing and the test is strict, so a
	/// file can pass the limit by the size of one event.
	/// </summary>
	private static int m_MaxLogFileSize = 100 * 1024 * 1024;
	private static int m_BackupIndex = 0;
	private static bool m_isTraceNativeFormat = true;
	private trading_activity_log.TradingActivityHash m_hash_updater;
}

}

#pragma warning restore 1591
