/*
 * Gathers small native-style helpers for the export code. It holds slot allocators and copy
 * forwarders for CField and resolution_field arrays, checked byte copy and checked unsigned
 * arithmetic, tick-based date building and clamping, and word extraction from message parameters.
 * It also moves event, mutex and semaphore handles between owners and keeps a small process-wide
 * handle counter. Many methods treat a struct pointer as one 64-bit slot at offset zero and read
 * or write that slot directly, and many others return their argument or do nothing.
 * fill_custom_fields is the one routine that reads export settings: it walks the tick, minute and
 * day field lists into an export field helper. The static fields gmq, gmr and ggl are the only
 * Module1 fields read or written here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using ASCIIExportSchedulerLib;

internal partial class Module1
{
	/// <summary>
	/// Inclusive range test on the underlying int values of the day-of-week enums, so X equal to
	/// XMin or XMax counts as inside. The result is marshaled as a one-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jvg(tsDateTime.EDayOfWeek* X, tsDateTime.EDayOfWeek* XMin, tsDateTime.EDayOfWeek* XMax)
	{
		return *(int*)X >= *(int*)XMin && *(int*)X <= *(int*)XMax;
	}

	/// <summary>
	/// Rounds to the nearest whole number, with halves going away from zero. The cast truncates
	/// toward zero, and if the dropped fraction is at least 0.5, one step is added in the direction
	/// of the sign. The 1E-09 slack makes values just under a half round outward too. For 2.5,
	/// truncation gives 2 and the gap is 0.5, so the result is 3; -2.5 gives -3; 2.4 stays 2.
	/// </summary>
	internal static long jvh(double _val)
	{
		long rounded = (long)_val;
		int sign = (_val >= 0.0) ? 1 : (-1);
		if (Math.Abs((double)rounded - _val) + 1E-09 >= 0.5)
		{
			rounded = (long)sign + rounded;
		}
		return rounded;
	}

	/// <summary>
	/// Returns the pointer unchanged. jvj, jwc and jwd do the same, and jwd ignores its offset.
	/// </summary>
	internal unsafe static ascii_export_helper.CField** jvi(ascii_export_helper.CField** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ascii_export_helper.CField** jvj(ascii_export_helper.CField** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Stores the 64-bit pointer held at _Val into the slot at _Ptr; the allocator argument is not
	/// used.
	/// </summary>
	internal unsafe static void jvk(std.aam* _Al, ascii_export_helper.CField** _Ptr, ascii_export_helper.CField** _Val)
	{
		*(long*)_Ptr = *(long*)_Val;
	}

	/// <summary>
	/// Does nothing with the range or the allocator. jvz, kbb, kbc and the other empty members
	/// below likewise have no effect.
	/// </summary>
	internal unsafe static void jvn(ascii_export_helper.CField** _First, ascii_export_helper.CField** _Last, std.aam* _Al)
	{
	}

	/// <summary>
	/// jvs, jvt and jvy all hand the copy to jwa, passing _This reinterpreted as the allocator. jvt
	/// returns jwa's result and the other two drop it.
	/// </summary>
	internal unsafe static void jvs(std.aak* _This, ascii_export_helper.CField** _First, ascii_export_helper.CField** _Last, ascii_export_helper.CField** _Dest)
	{
		Module1.jwa(_First, _Last, _Dest, (std.aam*)_This);
	}

	internal unsafe static ascii_export_helper.CField** jvt(std.aak* _This, ascii_export_helper.CField** _First, ascii_export_helper.CField** _Last, ascii_export_helper.CField** _Dest)
	{
		return Module1.jwa(_First, _Last, _Dest, (std.aam*)_This);
	}

	/// <summary>
	/// The largest CField* count whose byte size, at 8 bytes per slot, still fits in a ulong
	/// (ulong.MaxValue / 8). jvx, kbr and kbx report the same limit.
	/// </summary>
	internal unsafe static ulong jvu(std.aak* _This)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static ascii_export_helper.CField** jvv(std.aam* _This, ulong _Count)
	{
		ulong byteCount = _Count * 8UL;
		void* memory;
		if (2305843009213693951UL < _Count)
		{
			memory = Module1.jpx(ulong.MaxValue);
		}
		else if (byteCount >= 4096UL)
		{
			memory = Module1.jpx(byteCount);
		}
		else
		{
			memory = ((byteCount != 0UL) ? Module1.@new(byteCount) : null);
		}
		return (ascii_export_helper.CField**)memory;
	}

	internal unsafe static std.aam* jvw(std.aam* _Al)
	{
		return _Al;
	}

	internal unsafe static ulong jvx(std.aam* _Al)
	{
		return 2305843009213693951UL;
	}

	/// <summary>
	/// Reinterprets the container pointer as its allocator pointer. The address is unchanged, so
	/// the allocator is taken to sit at offset zero; mni, mnn, mnq and similar casts below work the
	/// same way.
	/// </summary>
	internal unsafe static std.aam* mnh(std.aal* _This)
	{
		return (std.aam*)_This;
	}

	internal unsafe static void jvy(std.aak* _This, ascii_export_helper.CField** _First, ascii_export_helper.CField** _Last, ascii_export_helper.CField** _Dest, std.cl _Uninit)
	{
		Module1.jwa(_First, _Last, _Dest, (std.aam*)_This);
	}

	internal unsafe static std.aam* mni(std.aan* _This)
	{
		return (std.aam*)_This;
	}

	internal unsafe static void jvz(ascii_export_helper.CField** _First, ascii_export_helper.CField** _Last, std.aam* _Al, std.cl _Category)
	{
	}

	/// <summary>
	/// Number of 8-byte slots between the pointers stored at _First and _Last: the byte difference
	/// is shifted right by 3. Stored addresses 0x1000 and 0x1020 are 32 bytes apart, which gives 4.
	/// </summary>
	internal unsafe static long jwb(ascii_export_helper.CField*** _First, ascii_export_helper.CField*** _Last)
	{
		return *(long*)_Last - *(long*)_First >> 3;
	}

	internal unsafe static ascii_export_helper.CField** jwc(ascii_export_helper.CField** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static ascii_export_helper.CField** jwd(ascii_export_helper.CField** _Src, long _Offset)
	{
		return _Src;
	}

	/// <summary>
	/// Writes the raw pointer _UIt into the iterator slot.
	/// </summary>
	internal unsafe static void jwg(ascii_export_helper.CField*** _It, ascii_export_helper.CField** _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	/// <summary>
	/// Length of the wide string in characters, capped at sizeInXChar by wcsnlen and narrowed to
	/// int. A null pointer gives 0 and never reaches wcsnlen.
	/// </summary>
	internal unsafe static int jwi(char* psz, ulong sizeInXChar)
	{
		if (psz == null)
		{
			return 0;
		}
		return (int)Module1.wcsnlen(psz, sizeInXChar);
	}

	/// <summary>
	/// Checked copy of _SourceSize bytes. The zero-size case succeeds before any pointer check, so
	/// null pointers with size 0 still return 0. A null destination or source stores 22 in errno
	/// and returns 22. A destination smaller than the source stores and returns 34. Each failure
	/// calls _invalid_parameter_noinfo before returning. memmove runs only after every check
	/// passes, and it copes with overlapping ranges. kez is the same routine.
	/// </summary>
	internal unsafe static int jwj(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0UL)
		{
			return 0;
		}
		if (_Destination == null)
		{
			*Module1._errno() = 22;
			Module1._invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*Module1._errno() = 22;
			Module1._invalid_parameter_noinfo();
			return 22;
		}
		if (_DestinationSize < _SourceSize)
		{
			*Module1._errno() = 34;
			Module1._invalid_parameter_noinfo();
			return 34;
		}
		Module1.memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	internal static double abs(double _Xx)
	{
		return Math.Abs(_Xx);
	}

	/// <summary>
	/// Adds two unsigned values and detects wrap-around: an unsigned sum smaller than an addend
	/// means it overflowed. On overflow a negative failure code is returned and *puResult keeps its
	/// old value. For 4294967295 + 2 the sum wraps to 1, which is below 2, so it fails; 3 + 4
	/// writes 7 and returns 0. kgr is identical.
	/// </summary>
	internal unsafe static int jwm(uint uAugend, uint uAddend, uint* puResult)
	{
		uint sum = uAugend + uAddend;
		if (sum < uAddend)
		{
			return -2147024362;
		}
		*(int*)puResult = (int)sum;
		return 0;
	}

	/// <summary>
	/// Multiplies in 64 bits so the true product is known, then writes it only if it fits in 32
	/// bits. 65536 × 65536 = 4294967296 is one past uint.MaxValue, so it fails with the same code
	/// as jwm and leaves *puResult alone. kgs is identical.
	/// </summary>
	internal unsafe static int jwn(uint uMultiplicand, uint uMultiplier, uint* puResult)
	{
		ulong product = (ulong)uMultiplicand * (ulong)uMultiplier;
		if (product <= uint.MaxValue)
		{
			*puResult = (uint)product;
			return 0;
		}
		return -2147024362;
	}

	/// <summary>
	/// Copies the 64-bit tick count from aDate into the SDateTime and returns it for chaining.
	/// </summary>
	internal unsafe static tsDateTime.SDateTime* grr(tsDateTime.SDateTime* _This, long* aDate)
	{
		*(long*)_This = *aDate;
		return _This;
	}

	/// <summary>
	/// Builds a tick count from a day number and a time in seconds. aDate is shifted onto a base of
	/// 693593 days, then multiplied and divided by 864000000000 (86400 seconds × 10000000), which
	/// leaves the day count unchanged for values that fit. The days are turned into seconds, aTime
	/// is added, and the total is scaled by 10000000 per second. aDate 0 with aTime 3600 gives
	/// (693593 × 86400 + 3600) × 10000000.
	/// </summary>
	internal unsafe static tsDateTime.SDateTime* grr(tsDateTime.SDateTime* _This, int aDate, int aTime)
	{
		*(long*)_This = ((aDate + 693593L) * 864000000000L / 864000000000L * 86400L + aTime) * 10000000L;
		return _This;
	}

	/// <summary>
	/// Assignment: copies the tick count from aRhs and returns _This.
	/// </summary>
	internal unsafe static tsDateTime.SDateTime* grs(tsDateTime.SDateTime* _This, tsDateTime.SDateTime* aRhs)
	{
		*(long*)_This = *(long*)aRhs;
		return _This;
	}

	/// <summary>
	/// Clamps the stored date into a window of days while keeping the time of day. Days are counted
	/// from 599264352000000000 ticks, which is 693593 whole days, the same base grr uses. Below day
	/// 2 the value becomes 599266080000000000 (day 2) plus the old time of day. Above day 65380 it
	/// becomes 655752672000000000 (day 65380) plus the time of day. Each base is a whole number of
	/// days, so ticks % 864000000000 is the time within the day. A value at day 1, 06:00 moves to
	/// day 2, 06:00.
	/// </summary>
	internal unsafe static void jws(tsDateTime.SDateTime* _This)
	{
		long ticks = *(long*)_This;
		int days = (int)((ticks - 599264352000000000L) / 864000000000L);
		if (days < 2)
		{
			*(long*)_This = ticks % 864000000000L + 599266080000000000L;
		}
		else if (days > 65380)
		{
			*(long*)_This = ticks % 864000000000L + 655752672000000000L;
		}
	}

	internal unsafe static void jwx(LocalRPC.op* _This)
	{
	}

	/// <summary>
	/// Sets the helper's leading byte to 1, the same flag that fill_custom_fields raises for a
	/// non-empty field list.
	/// </summary>
	internal unsafe static void jxb(ascii_export_helper.CExportFieldHelper* _This)
	{
		*(sbyte*)_This = 1;
	}

	/// <summary>
	/// Ignores every argument and returns at once.
	/// </summary>
	internal unsafe static void jxe(ascii_export_helper.DummyEventsCompleteWaiter* _This, int Resolution, int Field, char* SymbolName, char* FileName, uint TotalRequestCount, uint BarCount)
	{
	}

	/// <summary>
	/// Returns the high 16 bits of lParam as an unsigned word, so 0x00030005 gives 3. An lParam
	/// with its top bit set yields up to 65535, never a negative value.
	/// </summary>
	internal static int jxx(int lParam)
	{
		return (int)((ushort)((uint)lParam >> 16));
	}

	/// <summary>
	/// The same high word as jxx, cast to the authorize-state enum.
	/// </summary>
	internal static AUServer.eAuthorizeStates jxy(int lParam)
	{
		return (AUServer.eAuthorizeStates)((ushort)((uint)lParam >> 16));
	}

	/// <summary>
	/// The low 16 bits of lParam as the authorize-code enum, so 0x00030005 gives 5.
	/// </summary>
	internal static AUServer.eAuthorizeCodes jxz(int lParam)
	{
		return (AUServer.eAuthorizeCodes)((ushort)lParam);
	}

	/// <summary>
	/// Loads the chosen fields from settings into the helper. gwl runs on the helper first. Then
	/// the tick, minute and day lists are walked in that order, and each entry goes to gwm, gwn or
	/// gwo respectively. A null or empty list is skipped and does not touch the helper's leading
	/// flag byte. Any non-empty list sets that byte to 1, and nothing here sets it back to 0. The
	/// enumerators are List&lt;T&gt; ones, so changing a list during its walk makes MoveNext throw.
	/// </summary>
	internal unsafe static void fill_custom_fields(ascii_export_helper.CExportFieldHelper* fieldsHelper, TaskSettings settings)
	{
		Module1.gwl(fieldsHelper);
		List<DataFields> fieldsTick = settings.FieldsTick;
		if (fieldsTick != null && fieldsTick.Count > 0)
		{
			*(sbyte*)fieldsHelper = 1;
			List<DataFields>.Enumerator enumerator = settings.FieldsTick.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					DataFields current = enumerator.Current;
					Module1.gwm(fieldsHelper, current);
				}
				while (enumerator.MoveNext());
			}
		}
		List<DataFields> fieldsMinute = settings.FieldsMinute;
		if (fieldsMinute != null && fieldsMinute.Count > 0)
		{
			*(sbyte*)fieldsHelper = 1;
			List<DataFields>.Enumerator enumerator = settings.FieldsMinute.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					DataFields current2 = enumerator.Current;
					Module1.gwn(fieldsHelper, current2);
				}
				while (enumerator.MoveNext());
			}
		}
		List<DataFields> fieldsDay = settings.FieldsDay;
		if (fieldsDay != null && fieldsDay.Count > 0)
		{
			*(sbyte*)fieldsHelper = 1;
			List<DataFields>.Enumerator enumerator = settings.FieldsDay.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					DataFields current3 = enumerator.Current;
					Module1.gwo(fieldsHelper, current3);
				}
				while (enumerator.MoveNext());
			}
		}
	}

	/// <summary>
	/// Builds an access descriptor that grants the Everyone account full control of an event wait
	/// handle. Any exception is swallowed. If construction throws, the result is null; if adding
	/// the rule throws, the result is a descriptor without that rule. Callers have to handle both.
	/// </summary>
	internal static EventWaitHandleSecurity EwhSecurity()
	{
		EventWaitHandleSecurity eventWaitHandleSecurity = null;
		try
		{
			eventWaitHandleSecurity = new EventWaitHandleSecurity();
			eventWaitHandleSecurity.AddAccessRule(new EventWaitHandleAccessRule("Everyone", EventWaitHandleRights.FullControl, AccessControlType.Allow));
		}
		catch (Exception)
		{
		}
		return eventWaitHandleSecurity;
	}

	/// <summary>
	/// Reads the pointer stored in the first slot of _This.
	/// </summary>
	internal unsafe static ATL.abn* jyd(ATL.abm* _This)
	{
		return (ATL.abn*)(*(long*)_This);
	}

	/// <summary>
	/// Sets the first slot to zero and returns _This; jza does the same for its type.
	/// </summary>
	internal unsafe static ATL.abl* jyf(ATL.abl* _This)
	{
		*(long*)_This = 0L;
		return _This;
	}

	/// <summary>
	/// Address of byte _Pos in the buffer whose start pointer is stored in _This. _Pos is added as
	/// given, with no comparison to any length.
	/// </summary>
	internal unsafe static byte* jyg(std.abo* _This, ulong _Pos)
	{
		return (byte*)(*(long*)_This + (long)_Pos);
	}

	/// <summary>
	/// Stores the address of _Iter itself, not its contents, in the slot of _This.
	/// </summary>
	internal unsafe static std.ad.__l2.abj* jyj(std.ad.__l2.abj* _This, std.abo* _Iter)
	{
		*(long*)_This = (long)_Iter;
		return _This;
	}

	internal unsafe static void jyk(std.abo* _This)
	{
		Module1.jzd(_This);
	}

	internal unsafe static std.abp* jym(std.abp* _This)
	{
		return _This;
	}

	internal unsafe static void jyo(std.hy* _This, resolution_field* _Val)
	{
		Module1.jyp(_This, _Val);
	}

	internal unsafe static void jyr(std.hy* _This)
	{
		Module1.jzh(_This);
	}

	/// <summary>
	/// Returns the character pointer held in the first slot.
	/// </summary>
	internal unsafe static char* jyt(std.jy* _This)
	{
		return (char*)(*(long*)_This);
	}

	internal unsafe static std.abr* jyy(std.kl* _This)
	{
		return (std.abr*)_This;
	}

	internal unsafe static ATL.abm* jza(ATL.abm* _This)
	{
		*(long*)_This = 0L;
		return _This;
	}

	internal unsafe static byte** jzc(std.abt* _This)
	{
		return (byte**)_This;
	}

	internal unsafe static void jzg(std.hy* _This, resolution_field* _First, resolution_field* _Last)
	{
	}

	internal unsafe static void jzl(std.ue* _This, std.mj* _Al)
	{
	}

	internal unsafe static std.abr* jzm(std.ls* _This)
	{
		return (std.abr*)_This;
	}

	internal unsafe static resolution_field** mjh(std.kl* _This)
	{
		return (resolution_field**)_This;
	}

	internal unsafe static std.km* mji(std.kl* _This)
	{
		return (std.km*)_This;
	}

	internal unsafe static void jzo(std.kl* _This, std.kl* _Right)
	{
	}

	internal unsafe static void jzp(std.kl* _This)
	{
	}

	internal unsafe static std.abu* jzr(std.abt* _This)
	{
		return (std.abu*)_This;
	}

	internal unsafe static std.abp* jzs(std.abt* _This)
	{
		return (std.abp*)_This;
	}

	internal unsafe static void jzt(std.abt* _This)
	{
	}

	internal unsafe static void jzv(std.abo* _This, byte* _First, byte* _Last)
	{
	}

	/// <summary>
	/// Size limit for byte buffers, long.MaxValue; kaf reports ulong.MaxValue for the allocator
	/// instead.
	/// </summary>
	internal unsafe static ulong jzx(std.abo* _This)
	{
		return long.MaxValue;
	}

	internal unsafe static byte* jzy(std.abp* _This, ulong _Count)
	{
		ulong count = _Count;
		void* result;
		if (count >= 4096UL)
		{
			result = Module1.jpx(_Count);
		}
		else
		{
			result = ((_Count != 0UL) ? Module1.@new(count) : null);
		}
		return (byte*)result;
	}

	internal unsafe static void kaa(std.hy* _This, resolution_field* _First, resolution_field* _Last)
	{
	}

	internal unsafe static std.km* mka(std.ls* _This)
	{
		return (std.km*)_This;
	}

	internal unsafe static std.abu* kad(std.abv* _This)
	{
		return (std.abu*)_This;
	}

	internal unsafe static std.abp* kae(std.abv* _This)
	{
		return (std.abp*)_This;
	}

	internal unsafe static ulong kaf(std.abp* _Al)
	{
		return ulong.MaxValue;
	}

	internal unsafe static byte** mnp(std.abt* _This)
	{
		return (byte**)_This;
	}

	internal unsafe static std.abp* mnu(std.abt* _This)
	{
		return (std.abp*)_This;
	}

	internal unsafe static std.abp* mnw(std.abv* _This)
	{
		return (std.abp*)_This;
	}

	internal unsafe static std.abu* mnt(std.abt* _This)
	{
		return (std.abu*)_This;
	}

	internal unsafe static std.abu* mnv(std.abv* _This)
	{
		return (std.abu*)_This;
	}

	/// <summary>
	/// Stores the CEvent pointer in the first slot of _This; kcc does the same.
	/// </summary>
	internal unsafe static std.abx* kak(std.abx* _This, ATL.CEvent* _Val)
	{
		*(long*)_This = (long)_Val;
		return _This;
	}

	internal unsafe static resolution_field* kap(resolution_field* _Arg)
	{
		return _Arg;
	}

	internal unsafe static resolution_field* kaq(resolution_field* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.abr* kat(std.abr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.hy* kav(std.hy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.hl* kaw(std.hl* _Val)
	{
		return _Val;
	}

	internal unsafe static void kba(std.mj* _Left, std.mj* _Right)
	{
	}

	internal unsafe static void kbb(byte* _First, byte* _Last, std.abp* _Al)
	{
	}

	internal unsafe static void kbc(resolution_field* _First, resolution_field* _Last, std.abr* _Al)
	{
	}

	internal unsafe static LocalRPC.op* kbd(boost.aca* _This)
	{
		return (LocalRPC.op*)(*(long*)_This);
	}

	internal unsafe static void kbh(std.abo* _This, byte* _First, byte* _Last)
	{
	}

	/// <summary>
	/// kbk and kby pass the byte range to kcs, and kbp, kbq and kbz pass resolution_field ranges to
	/// kcq. In each case _This is reinterpreted as the allocator.
	/// </summary>
	internal unsafe static void kbk(std.abo* _This, byte* _First, byte* _Last, byte* _Dest)
	{
		Module1.kcs(_First, _Last, _Dest, (std.abp*)_This);
	}

	internal unsafe static void kbp(std.hy* _This, resolution_field* _First, resolution_field* _Last, resolution_field* _Dest)
	{
		Module1.kcq(_First, _Last, _Dest, (std.abr*)_This);
	}

	internal unsafe static resolution_field* kbq(std.hy* _This, resolution_field* _First, resolution_field* _Last, resolution_field* _Dest)
	{
		return Module1.kcq(_First, _Last, _Dest, (std.abr*)_This);
	}

	internal unsafe static ulong kbr(std.hy* _This)
	{
		return 2305843009213693951UL;
	}

	/// <summary>
	/// Allocates slots for _Count resolution_field entries at 8 bytes each, with the same limit and
	/// routing as jvv. For example, 600 entries are 4800 bytes and go to jpx.
	/// </summary>
	internal unsafe static resolution_field* kbs(std.abr* _This, ulong _Count)
	{
		ulong byteCount = _Count * 8UL;
		void* memory;
		if (2305843009213693951UL < _Count)
		{
			memory = Module1.jpx(ulong.MaxValue);
		}
		else if (byteCount >= 4096UL)
		{
			memory = Module1.jpx(byteCount);
		}
		else
		{
			memory = ((byteCount != 0UL) ? Module1.@new(byteCount) : null);
		}
		return (resolution_field*)memory;
	}

	internal unsafe static std.abr* kbt(std.abr* _This)
	{
		return _This;
	}

	/// <summary>
	/// Initialises the string object through inq with the given string manager, with _This viewed
	/// as ATL.kh, and returns _This.
	/// </summary>
	internal unsafe static ATL.fi* hca(ATL.fi* _This, ATL.IAtlStringMgr* pStringMgr)
	{
		Module1.inq((ATL.kh*)_This, pStringMgr);
		return _This;
	}

	internal unsafe static ulong kbx(std.abr* _Al)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static std.abr* mnn(std.kl* _This)
	{
		return (std.abr*)_This;
	}

	internal unsafe static void kby(std.abo* _This, byte* _First, byte* _Last, byte* _Dest, std.cl _Category)
	{
		Module1.kcs(_First, _Last, _Dest, (std.abp*)_This);
	}

	internal unsafe static void kbz(std.hy* _This, resolution_field* _First, resolution_field* _Last, resolution_field* _Dest, std.cl _Category)
	{
		Module1.kcq(_First, _Last, _Dest, (std.abr*)_This);
	}

	internal unsafe static std.abr* mnq(std.ls* _This)
	{
		return (std.abr*)_This;
	}

	internal unsafe static std.abx* kcc(std.abx* _This, ATL.CEvent* _Val)
	{
		*(long*)_This = (long)_Val;
		return _This;
	}

	internal unsafe static std.abx* kce(std.abx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.abp* kch(std.abp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.abr* kcj(std.abr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void kba(std.mj* _Left, std.mj* _Right, std.df _Tag)
	{
	}

	internal unsafe static void kcn(byte* _First, byte* _Last, std.abp* _Al, std.cl _Category)
	{
	}

	internal unsafe static void kco(resolution_field* _First, resolution_field* _Last, std.abr* _Al, std.cl _Category)
	{
	}

	/// <summary>
	/// Slot count between the two stored pointers, shifted by 3 as in jwb.
	/// </summary>
	internal unsafe static long kcr(resolution_field** _First, resolution_field** _Last)
	{
		return *(long*)_Last - *(long*)_First >> 3;
	}

	/// <summary>
	/// Byte distance between the two stored pointers with no scaling, since each element is one
	/// byte.
	/// </summary>
	internal unsafe static long kct(byte** _First, byte** _Last)
	{
		return *(long*)_Last - *(long*)_First;
	}

	internal unsafe static void kcw(std.acc* _This)
	{
	}

	/// <summary>
	/// Always reports true, whatever _This holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool kda(LocalRPC.acf* _This)
	{
		return true;
	}

	internal unsafe static LocalRPC.op* kdd(boost.aca* _This)
	{
		return (LocalRPC.op*)(*(long*)_This);
	}

	/// <summary>
	/// Passes the pointer held in the first slot to ksd.
	/// </summary>
	internal unsafe static void kdj(LocalRPC.acd.ace* _This)
	{
		Module1.ksd(*(long*)_This);
	}

	internal unsafe static LocalRPC.acd.ace* kdk(LocalRPC.acd.ace* _This, LocalRPC.details.CSyncTaskEvent* _obj)
	{
		*(long*)_This = (long)_obj;
		return _This;
	}

	internal unsafe static ATL.CEvent* kdq(ATL.CEvent* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ATL.CEvent* kdr(ATL.CEvent* _Val)
	{
		return _Val;
	}

	internal unsafe static resolution_field* kdv(resolution_field* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static resolution_field* kdw(resolution_field* _Src, long _Offset)
	{
		return _Src;
	}

	internal unsafe static void kdz(resolution_field** _It, resolution_field* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal unsafe static byte* kea(byte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static byte* keb(byte* _Src, long _Offset)
	{
		return _Src;
	}

	internal unsafe static void kee(byte** _It, byte* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal unsafe static char* kej(char* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies one 16-bit character from _Val to _Ptr; the allocator is not used.
	/// </summary>
	internal unsafe static void kek(std.mj* _Al, char* _Ptr, char* _Val)
	{
		*(ushort*)_Ptr = *(ushort*)_Val;
	}

	internal unsafe static std.abx* keo(std.acg* _Tuple)
	{
		return (std.abx*)_Tuple;
	}

	/// <summary>
	/// kep and kes both ignore their second argument and return the CEvent pointer stored in the
	/// tuple's first slot.
	/// </summary>
	internal unsafe static ATL.CEvent* kep(std.abx* _Tid, std.os* _Ut)
	{
		return (ATL.CEvent*)(*(long*)_Tid);
	}

	internal unsafe static ATL.CEvent* kes(std.abx* _Tid, std.os* _Ut)
	{
		return (ATL.CEvent*)(*(long*)_Tid);
	}

	internal unsafe static ATL.CEvent* kev(std.abx* _This)
	{
		return (ATL.CEvent*)(*(long*)_This);
	}

	internal unsafe static int kez(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0UL)
		{
			return 0;
		}
		if (_Destination == null)
		{
			*Module1._errno() = 22;
			Module1._invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*Module1._errno() = 22;
			Module1._invalid_parameter_noinfo();
			return 22;
		}
		if (_DestinationSize < _SourceSize)
		{
			*Module1._errno() = 34;
			Module1._invalid_parameter_noinfo();
			return 34;
		}
		Module1.memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	internal unsafe static void kfa(std._Container_base0* _This, std._Container_base0* _Other)
	{
	}

	/// <summary>
	/// Maps hr to a small code by adding 2147220992 in unchecked int arithmetic. The sum is kept
	/// only if, read as unsigned, it is at most 65023; otherwise the result is 0. An hr of
	/// -2147220992 + 7 yields 7. An hr that leaves a negative sum becomes a huge unsigned value and
	/// gives 0.
	/// </summary>
	internal static ushort kff(int hr)
	{
		int code = hr + 2147220992;
		return (ushort)(((uint)code <= 65023u) ? code : 0);
	}

	/// <summary>
	/// If the stored handle is non-zero, it is first signalled with SetEvent and then closed. The
	/// order matters, because a closed handle can no longer be set.
	/// </summary>
	internal unsafe static void kfo(CGlobalLock* _This)
	{
		ulong handle = (ulong)(*(long*)_This);
		if (handle != 0UL)
		{
			Module1.SetEvent(handle);
			Module1.CloseHandle(*(long*)_This);
		}
	}

	/// <summary>
	/// kfq, kfs and kfu each set the leading byte of their object to 1.
	/// </summary>
	internal unsafe static void kfq(BugSlayerUtil.xg* _This)
	{
		*(sbyte*)_This = 1;
	}

	internal unsafe static void kfs(BugSlayerUtil.wm* _This)
	{
		*(sbyte*)_This = 1;
	}

	internal unsafe static void kfu(BugSlayerUtil.zd* _This)
	{
		*(sbyte*)_This = 1;
	}

	/// <summary>
	/// Returns the registry key handle held in the first slot.
	/// </summary>
	internal unsafe static HKEY__* kfx(ATL.CRegKey* _This)
	{
		return (HKEY__*)(*(long*)_This);
	}

	internal unsafe static std.hl* kgi(std.hl* _Val)
	{
		return _Val;
	}

	internal unsafe static void kgj(std.mj* _Left, std.mj* _Right, std.cl _Category)
	{
	}

	internal unsafe static void kgj(std.mj* _Left, std.mj* _Right)
	{
	}

	internal unsafe static void kgk(std.ue* _This, std.mj* _Al)
	{
	}

	/// <summary>
	/// Wide-character form: forwards every argument unchanged to FormatMessageW and returns its
	/// result.
	/// </summary>
	internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
	{
		return Module1.FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
	}

	/// <summary>
	/// Resets the event whose handle sits in the first slot and returns ResetEvent's result; kgn
	/// does the same with SetEvent.
	/// </summary>
	internal unsafe static int kgm(ATL.CEvent* _This)
	{
		return Module1.ResetEvent(*(long*)_This);
	}

	internal unsafe static int kgn(ATL.CEvent* _This)
	{
		return Module1.SetEvent(*(long*)_This);
	}

	/// <summary>
	/// Reads the last Win32 error and passes ins a value built from it. A code that is zero or
	/// negative as an int passes through unchanged. A positive code keeps its low 16 bits and is
	/// ORed with 2147942400, so error 5 becomes 2147942405, which is negative as an int.
	/// </summary>
	internal static void kgo()
	{
		uint lastError = Module1.GetLastError();
		Module1.ins((int)(((int)lastError <= 0) ? lastError : (lastError & 65535u | 2147942400u)));
	}

	internal unsafe static int kgr(uint uAugend, uint uAddend, uint* puResult)
	{
		uint sum = uAugend + uAddend;
		if (sum < uAddend)
		{
			return -2147024362;
		}
		*(int*)puResult = (int)sum;
		return 0;
	}

	internal unsafe static int kgs(uint uMultiplicand, uint uMultiplier, uint* puResult)
	{
		ulong product = (ulong)uMultiplicand * (ulong)uMultiplier;
		if (product <= uint.MaxValue)
		{
			*puResult = (uint)product;
			return 0;
		}
		return -2147024362;
	}

	internal unsafe static std.mj* kgw(std.mj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.uf* kgx(std.uf* _Val)
	{
		return _Val;
	}

	internal unsafe static std.hl* kgz(std.hl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Raises a structured exception with the given code and flags and no arguments.
	/// </summary>
	internal unsafe static void khb(uint dwExceptionCode, uint dwExceptionFlags)
	{
		Module1.RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
	}

	/// <summary>
	/// Copies the held BSTR. A zero handle gives null; otherwise a new string is allocated from the
	/// old contents with the same byte length. Using the byte length rather than a character count
	/// keeps odd-length contents and embedded nulls intact. The copy is a separate allocation from
	/// the one _This holds.
	/// </summary>
	internal unsafe static char* khe(ATL.CComBSTR* _This)
	{
		ulong bstr = (ulong)(*(long*)_This);
		if (bstr == 0UL)
		{
			return null;
		}
		uint byteLength = Module1.SysStringByteLen(bstr);
		return Module1.SysAllocStringByteLen(*(long*)_This, byteLength);
	}

	/// <summary>
	/// True when no BSTR is held.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool khf(ATL.CComBSTR* _This)
	{
		return *(long*)_This == 0L;
	}

	/// <summary>
	/// Copies pSrc into the wrapped variant with VariantCopy and returns its HRESULT.
	/// </summary>
	internal unsafe static int kin(ATL.CComVariant* _This, tagVARIANT* pSrc)
	{
		return Module1.VariantCopy((tagVARIANT*)_This, pSrc);
	}

	/// <summary>
	/// Move assignment: takes the handle from _Right, zeroes _Right, then stores the handle in
	/// _This. The previous value of _This is overwritten here, not closed.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CHandle* jgb(ATL.CHandle* _This, ATL.CHandle* _Right)
	{
		void* h = (void*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)h;
		return _This;
	}

	internal unsafe static void kip(ATL.CHandle* _This, void* h)
	{
		*(long*)_This = (long)h;
	}

	/// <summary>
	/// Detach: returns the held handle and zeroes the slot, so the caller now holds it.
	/// </summary>
	internal unsafe static void* kiq(ATL.CHandle* _This)
	{
		long handle = *(long*)_This;
		*(long*)_This = 0L;
		return (void*)handle;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* kja(ATL.CAtlReleaseManagedClassFactories* _This)
	{
		return _This;
	}

	/// <summary>
	/// Registers kjd to run at module exit through _atexit_m.
	/// </summary>
	internal unsafe static void kjc()
	{
		Module1._atexit_m((delegate*<void>)(&kjd));
	}

	internal unsafe static void kjm(ATL._ATL_MODULE70* _This)
	{
	}

	internal unsafe static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* kjs(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* _This)
	{
		Module1.iow();
		return _This;
	}

	internal unsafe static void kjt()
	{
		Module1.iow();
	}

	/// <summary>
	/// Releases the exception reference held by _This; kjw copies one from _Rhs into _This.
	/// </summary>
	internal unsafe static void kjv(std.exception_ptr* _This)
	{
		Module1.__ExceptionPtrDestroy((void*)_This);
	}

	[SpecialName]
	internal unsafe static std.exception_ptr* kjw(std.exception_ptr* _This, std.exception_ptr* _Rhs)
	{
		Module1.__ExceptionPtrCopy((void*)_This, (void*)_Rhs);
		return _This;
	}

	/// <summary>
	/// Assignment that sets the first slot of _This to zero and reads nothing from _Right.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Container_base12* ifj(std._Container_base12* _This, std._Container_base12* _Right)
	{
		*(long*)_This = 0L;
		return _This;
	}

	[SpecialName]
	internal unsafe static BugSlayerUtil.SimpleBuilderManager* kka(BugSlayerUtil.SimpleBuilderManager* _This, BugSlayerUtil.SimpleBuilderManager* right)
	{
		*(sbyte*)right = 1;
		return _This;
	}

	internal unsafe static void kkb(BugSlayerUtil.SimpleBuilderManager* _This)
	{
		*(sbyte*)_This = 1;
	}

	/// <summary>
	/// Move construction for an event. The target is zeroed first and then takes _Right's handle,
	/// and _Right is left zero so that only one object holds it. kkc and kkd do the same for a
	/// mutex and a semaphore.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CEvent* jgc(ATL.CEvent* n, ATL.CEvent* _Right)
	{
		*(long*)n = 0L;
		void* h = (void*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)n = (long)h;
		return n;
	}

	[SpecialName]
	internal unsafe static ATL.CMutex* kkc(ATL.CMutex* n, ATL.CMutex* _Right)
	{
		*(long*)n = 0L;
		void* h = (void*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)n = (long)h;
		return n;
	}

	[SpecialName]
	internal unsafe static ATL.CSemaphore* kkd(ATL.CSemaphore* n, ATL.CSemaphore* _Right)
	{
		*(long*)n = 0L;
		void* h = (void*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)n = (long)h;
		return n;
	}

	/// <summary>
	/// This method and the similar ones through kli ignore the category name and return the object
	/// unchanged.
	/// </summary>
	internal unsafe static ATL.alt* kkm(ATL.alt* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.alv* kkn(ATL.alv* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.alx* kko(ATL.alx* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.alz* kkp(ATL.alz* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amb* kkq(ATL.amb* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amd* kkr(ATL.amd* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amf* kks(ATL.amf* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amh* kkt(ATL.amh* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amj* kku(ATL.amj* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.aml* kkv(ATL.aml* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amn* kkw(ATL.amn* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amp* kkx(ATL.amp* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amr* kky(ATL.amr* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amt* kkz(ATL.amt* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amv* kla(ATL.amv* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amx* klb(ATL.amx* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.amz* klc(ATL.amz* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.anb* kld(ATL.anb* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.ane* kle(ATL.ane* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.ang* klf(ATL.ang* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.ani* klg(ATL.ani* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.ank* klh(ATL.ank* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static ATL.anm* kli(ATL.anm* _This, char* pszCategoryName)
	{
		return _This;
	}

	internal unsafe static void klj(ATL.akn* _This)
	{
		Module1.kkh(_This);
	}

	/// <summary>
	/// Passes _This, viewed as a CAtlModule, to kje and returns it.
	/// </summary>
	internal unsafe static ATL.any* klu(ATL.any* _This)
	{
		Module1.kje((ATL.CAtlModule*)_This);
		return _This;
	}

	/// <summary>
	/// Returns 0 only when dwReason is 1 and ggl is set, and 1 in every other case.
	/// </summary>
	internal unsafe static int klv(ATL.anz* _This, uint dwReason, void* lpReserved)
	{
		if (dwReason == 1u && Module1.ggl)
		{
			return 0;
		}
		return 1;
	}

	internal static void klw()
	{
	}

	/// <summary>
	/// Widens count to ulong and hands everything to the other __ehvec_dtor overload.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		Module1.__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Rebuilds a GCHandle from the IntPtr kept in gmq and returns that handle boxed, or null when
	/// gmq is zero. The handle's target is not read here.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static ValueType kly()
	{
		if (Module1.gmq != 0L)
		{
			IntPtr value = new IntPtr(Module1.gmq);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// Clears gmq before handing value to kma, so kly returns null until gmq is set again.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void klz(object value)
	{
		Module1.gmq = 0L;
		Module1.kma(value);
	}

	/// <summary>
	/// True when kmb returns an object.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool kmd()
	{
		return Module1.kmb() != null;
	}

	/// <summary>
	/// Bumps the counter gmr. When kmd finds no object, klz first stores a fresh object and gmr is
	/// reset to 0, so that call leaves gmr at 1. Otherwise gmr grows by one.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static void kme()
	{
		if (!Module1.kmd())
		{
			Module1.klz(new object());
			Module1.gmr = 0;
		}
		Module1.gmr = Module1.gmr + 1;
	}
}
