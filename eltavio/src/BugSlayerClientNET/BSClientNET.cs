using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace BugSlayerClientNET
{

/// <summary>
/// The process's log client: Activate opens the log file in the directory the registry names
/// (else the product's Logs folder) and hooks it into Trace; the WriteGarmeRa calls put trading
/// activity records into the same file once ActivateGarmeRa has turned them on.
/// </summary>
public static class BSClientNET
{
	private static readonly object s_lock = new object();
	private static TextWriterTraceListenerExt s_listener;

	public static void Activate()
	{
		lock(s_lock)
		{
			if(s_listener != null)
				return;
			RegistrySettings settings = new RegistrySettings();
			string dir = string.IsNullOrEmpty(settings.Directory)
				? Path.Combine(ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, "Logs")
				: settings.Directory;
			Directory.CreateDirectory(dir);
			Process process = Process.GetCurrentProcess();
			string file = Path.Combine(dir, string.Format(CultureInfo.InvariantCulture, "{0}_{1}.txt", process.ProcessName, process.Id));
			s_listener = new TextWriterTraceListenerExt(file, settings.Trace_Print_Native_Format);
			if(!settings.Trace_Print_CallStack)
				s_listener.TraceOutputOptions &= ~TraceOptions.Callstack;
			Trace.Listeners.Add(s_listener);
			Trace.AutoFlush = true;
		}
	}

	public static void ActivateGarmeRa()
	{
		Activate();
		lock(s_lock)
		{
			if(s_listener != null)
				s_listener.EnableGarmeRa();
		}
	}

	public static void Free()
	{
		lock(s_lock)
		{
			if(s_listener == null)
				return;
			Trace.Listeners.Remove(s_listener);
			s_listener.Dispose();
			s_listener = null;
		}
	}

	public static void WriteGarmeRa(string code, object message)
	{
		lock(s_lock)
		{
			if(s_listener != null)
				s_listener.TraceTradingActivity(code, new GarmeRaObject(message));
		}
	}

	public static void WriteGarmeRaMsg(string code, string text)
	{
		lock(s_lock)
		{
			if(s_listener != null)
				s_listener.TraceTradingActivityStr(code, text);
		}
	}

	public static void WriteGarmeRaCommandGenerateCommand(int srcCmdID, int newCmdID)
	{
		WriteGarmeRa("CC", new eltavio.CommandGenerateCommand(srcCmdID, newCmdID));
	}

	public static void WriteGarmeRaCommandGenerateEvent(int cmdID, int eventID)
	{
		WriteGarmeRa("CE", new eltavio.CommandGenerateEvent(cmdID, eventID));
	}

	public static void WriteGarmeRaEventGenerateCommand(int eventID, int cmdID)
	{
		WriteGarmeRa("EC", new eltavio.EventGenerateCommand(eventID, cmdID));
	}
}

/// <summary>
/// Hands out the ids that link commands and events in the trading-activity log; each kind counts
/// up from 1 for the life of the process.
/// </summary>
public static class IDSGeneratorNet
{
	private static int s_cmdID;
	private static int s_eventID;

	public static int nextCmdID() { return Interlocked.Increment(ref s_cmdID); }

	public static int nextEventID() { return Interlocked.Increment(ref s_eventID); }
}

/// <summary>
/// The trading preferences as one log record: the values stored under the product's Trading key,
/// in the order of eltavio.PreferencesTrading.properties, with an empty slot for each one absent.
/// </summary>
public static class PreferencesTradingLog
{
	public static string GetGarmeRaString()
	{
		using(RegistryKey key = Registry.CurrentUser.OpenSubKey(ProductPathInfo.ProductPathInfo.ProductRegistry + "\\Trading"))
		{
			List<string> values = new List<string>();
			foreach(string name in eltavio.PreferencesTrading.properties)
				values.Add(GarmeRaObject.ToGarmeRaString(key == null ? null : key.GetValue(name)));
			return string.Join(";", values.ToArray());
		}
	}
}

public partial class GarmeRaObject
{
	/// <summary>
	/// One field of a record: null is empty, enums give their number, booleans 1 or 0, numbers and
	/// dates the invariant culture, a nested message its own fields in parentheses and a list its
	/// items in brackets.
	/// </summary>
	public static string ToGarmeRaString(object value)
	{
		if(value == null)
			return "";
		if(value is string)
			return (string)value;
		if(value is Enum)
			return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		if(value is bool)
			return (bool)value ? "1" : "0";
		IFormattable formattable = value as IFormattable;
		if(formattable != null)
			return formattable.ToString(null, CultureInfo.InvariantCulture);
		if(value is ITALogObject || value.GetType().GetField("properties") != null)
			return "(" + ToGarmeRa(value) + ")";
		IEnumerable items = value as IEnumerable;
		if(items != null)
		{
			List<string> parts = new List<string>();
			foreach(object item in items)
				parts.Add(ToGarmeRaString(item));
			return "[" + string.Join(",", parts.ToArray()) + "]";
		}
		return value.ToString();
	}
}

public partial class TextWriterTraceListenerExt
{
	/// <summary>
	/// One line: local time, [process:thread], the event type and the message.
	/// </summary>
	private string makeLogLineNative(TraceEventCache eventCache, TraceEventType eventType, string message)
	{
		DateTime time = eventCache != null ? eventCache.DateTime.ToLocalTime() : DateTime.Now;
		int processId = eventCache != null ? eventCache.ProcessId : Process.GetCurrentProcess().Id;
		string threadId = eventCache != null ? eventCache.ThreadId : Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture);
		return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}:{2}] {3}: {4}", time, processId, threadId, eventType, message);
	}

	/// <summary>
	/// One trading-activity line: local time, the record's code, its parts joined by ';', and the
	/// running hash that chains this line to every one before it.
	/// </summary>
	private void TraceTradingActivity_(string _type, List<string> _params)
	{
		CheckSizeExceed();
		string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}", DateTime.Now, _type, string.Join(";", _params.ToArray()));
		WriteLine(line + " #" + m_hash_updater.Update(line));
		Flush();
	}
}

}

namespace BugSlayerClientNET.trading_activity_log
{

/// <summary>
/// Chains the trading-activity lines: each Update hashes the previous result with the new line, so
/// a line changed or removed in the file no longer matches the hashes after it.
/// </summary>
public sealed class TradingActivityHash : IDisposable
{
	private SHA256 m_sha = SHA256.Create();
	private string m_last = "";

	public string Update(string line)
	{
		byte[] hash = m_sha.ComputeHash(Encoding.UTF8.GetBytes(m_last + line));
		m_last = BitConverter.ToString(hash, 0, 8).Replace("-", "").ToLowerInvariant();
		return m_last;
	}

	public void Dispose()
	{
		m_sha.Dispose();
	}
}

}
