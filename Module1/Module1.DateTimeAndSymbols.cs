/*
 * Helpers for Module1 that handle date/time values stored as a 64-bit tick count in the first 8
 * bytes of SDateTime, at 864,000,000,000 ticks per day (86,400 seconds × 10,000,000). The getters
 * and setters split and rebuild that count as whole days, seconds, milliseconds and sub-second
 * ticks, with a fixed day offset of 693593 applied both ways. The rest are thin wrappers over
 * caller-owned raw memory: forwarders to other Module1 routines, iterator compare and step
 * helpers, sized allocators, and COM pointer accessors. No state is kept between calls; every
 * method works only on the pointers it is given.
 */
using ascii_export_helper;
using LocalRPC.f;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Accepts 0 or any count from 2 through 65380 inclusive; 1, negatives and values above 65380
	/// give false, so gqq(1) is false while gqq(0) is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gqq(int aDays)
	{
		int result;
		if (!((aDays >= 2 && aDays <= 65380) || 0 == aDays))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Passes the count to hne unchanged and does no range check of its own.
	/// </summary>
	internal static tsDateTime.EDayOfWeek gqu(int aDays)
	{
		return Module1.hne(aDays);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gqv(int aDays, tsDateTime.TDate* aDate, int* aDaysFromJan1)
	{
		return Module1.hnf(aDays, aDate, aDaysFromJan1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gqw(int aDays, tsDateTime.TDate* aDate, int* aDaysFromJan1)
	{
		return Module1.hng(aDays, aDate, aDaysFromJan1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gqx(tsDateTime.TDate* aDate, int* aDays)
	{
		return Module1.hnh(aDate, aDays);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gqy(int aYear)
	{
		int result;
		// Gregorian leap-year rule; the subtraction forms equal aYear % 100 and aYear % 400.
		// Traced: 1900 is divisible by 100 but not 400, so false; 2000 is true; 2024 is true.
		if (aYear % 4 == 0 && (aYear - aYear / 100 * 100 != 0 || aYear - aYear / 400 * 400 == 0))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal unsafe static long grh(tsDateTime.SDateTime* h)
	{
		// Integer division followed by multiplication drops the sub-second ticks, so
		// 12,345,678,901 becomes 12,340,000,000.
		long num = *(long*)h / 10000000L;
		return num * 10000000L;
	}

	internal unsafe static long gri(tsDateTime.SDateTime* h, long* from)
	{
		// h is ignored; the result is the ticks since the start of the day held in *from.
		return *from % 864000000000L;
	}

	internal unsafe static int grj(tsDateTime.SDateTime* h)
	{
		// 599264352000000000 equals 693593 × 864000000000, so the result counts whole days after
		// day 693593 of the tick scale; grk is the inverse. Division truncates toward zero, so a
		// value 1.5 days past the offset gives 1.
		return (int)((*(long*)h - 599264352000000000L) / 864000000000L);
	}

	/// <summary>
	/// Rebuilds the count from the day number plus the 693593-day offset and keeps the existing
	/// time-of-day ticks, so grj(h) returns aValue afterward.
	/// </summary>
	internal unsafe static void grk(tsDateTime.SDateTime* h, int aValue)
	{
		*(long*)h = (aValue + 693593L) * 864000000000L + *(long*)h % 864000000000L;
	}

	internal unsafe static int grl(tsDateTime.SDateTime* h)
	{
		// Whole seconds since midnight, 0 to 86399; sub-second ticks are discarded.
		return (int)(*(long*)h % 864000000000L / 10000000L);
	}

	internal unsafe static void grm(tsDateTime.SDateTime* h, int aValue)
	{
		*(long*)h = (*(long*)h / 864000000000L * 86400L + aValue) * 10000000L;
	}

	internal unsafe static tsDateTime.SDateTime* grn(tsDateTime.SDateTime* h, int aValue, long TicksPer)
	{
		*(long*)h = aValue * TicksPer + *(long*)h / 10000000L * 10000000L;
		return h;
	}

	internal unsafe static tsDateTime.SDateTime* gro(tsDateTime.SDateTime* h, int aMilisecond)
	{
		*(long*)h = (*(long*)h / 10000000L * 1000L + aMilisecond) * 10000L;
		return h;
	}

	internal unsafe static tsDateTime.SDateTime* grp(tsDateTime.SDateTime* h, int* aTime)
	{
		*(long*)h = (*(long*)h / 864000000000L * 86400L + *aTime) * 10000000L;
		return h;
	}

	internal unsafe static tsDateTime.SDateTime* grq(tsDateTime.SDateTime* h, int* aDate)
	{
		*(long*)h = (*aDate + 693593L) * 864000000000L + *(long*)h % 864000000000L;
		return h;
	}

	internal unsafe static tsDateTime.SDateTime* grr(tsDateTime.SDateTime* h)
	{
		*(long*)h = 599266080000000000L;
		return h;
	}

	internal unsafe static int grx(tsDateTime.SDateTime* h)
	{
		return (int)((*(long*)h - 599264352000000000L) / 864000000000L);
	}

	internal unsafe static int gry(tsDateTime.SDateTime* h)
	{
		return (int)(*(long*)h % 864000000000L / 10000000L);
	}

	internal unsafe static int grz(tsDateTime.SDateTime* h)
	{
		return (int)(*(long*)h % 864000000000L / 10000000L);
	}

	internal unsafe static int gsa(tsDateTime.SDateTime* h)
	{
		return (int)(*(long*)h % 10000000L / 10000L);
	}

	internal unsafe static int gsb(tsDateTime.SDateTime* h)
	{
		return (int)(*(long*)h % 10000000L / 10L);
	}

	internal unsafe static tsDateTime.SDateTime* gsc(tsDateTime.SDateTimeInterval* h)
	{
		return (tsDateTime.SDateTime*)h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gsf(char* strTZI, _TIME_ZONE_INFORMATION* tzi)
	{
		return Module1.gse(strTZI, tzi);
	}

	internal unsafe static tsDateTime.TimeZoneInformation* gsg(tsDateTime.TimeZoneInformation* h, _TIME_ZONE_INFORMATION* aValue)
	{
		Module1.gsh(h, aValue);
		return h;
	}

	internal unsafe static int GetFieldAsLong(hm* table, tagTSFIELDID fieldId)
	{
		return Module1.hnn(table, fieldId);
	}

	/// <summary>
	/// gsy wraps malloc; release its blocks with gsz or gta, which both call free.
	/// </summary>
	internal unsafe static void* gsy(ulong _N)
	{
		return Module1.malloc(_N);
	}

	internal unsafe static void gsz(void* _Ptr)
	{
		Module1.free(_Ptr);
	}

	internal unsafe static void gta(void* _Ptr)
	{
		Module1.free(_Ptr);
	}

	internal unsafe static CFakeEvent* gtd(CFakeEvent* h)
	{
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gte(CFakeEvent* h)
	{
		return true;
	}

	internal unsafe static ATL.hs* guk(ATL.hs* h)
	{
		return h;
	}

	internal unsafe static void gut(CTickFormat* h)
	{
		Module1.jtv((CFormat*)h);
	}

	internal unsafe static void guu(CMinuteFormat* h)
	{
		Module1.jtv((CFormat*)h);
	}

	internal unsafe static void guv(CDayFormat* h)
	{
		Module1.jtv((CFormat*)h);
	}

	internal unsafe static void guw(LocalRPC.CActiveObject_thread* h)
	{
		Module1.krr((LocalRPC.CActiveObject_base*)h);
	}

	internal unsafe static void gvq(std.hz* h)
	{
		Module1.gvr((std.ia*)h);
	}

	internal unsafe static void gvu(std.ie* h)
	{
		VariantClear((tagVARIANT*)h);
	}

	internal unsafe static void gvw(std.ih* h)
	{
		VariantClear((tagVARIANT*)h);
	}

	internal unsafe static int gwh(CtsStorageListener* h, int Id)
	{
		return 0;
	}

	internal unsafe static int gwj(CtsStorageListener* h, int Id, int Mode, int Date, int Time, int Status)
	{
		return -2147467263;
	}

	internal unsafe static int gwk(CtsStorageListener* h, int Id, tagVARIANT Data, int Mask)
	{
		return -2147467263;
	}

	internal unsafe static void gwp(CExportFieldHelper* h, CTickFormat* A_0, CMinuteFormat* A_1, CDayFormat* A_2)
	{
		if (*(byte*)h != 0)
		{
			Module1.gwq(h, A_0);
			Module1.gwq(h, A_1);
			Module1.gwq(h, A_2);
		}
	}

	internal unsafe static void gwr(std.ij* h)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gws(std.ik* h, std.ik* _Right)
	{
		return (byte)((!(*(resolution_field**)h == *(resolution_field**)_Right)) ? 1 : 0) != 0;
	}

	internal unsafe static std.ik* gwt(std.ik* h)
	{
		*(long*)h += 8L;
		return h;
	}

	internal unsafe static resolution_field* gwu(std.ik* h)
	{
		return *(resolution_field**)h;
	}

	internal unsafe static void gwv(ts.il* h)
	{
		// The first word points to an object whose critical section lies 8 bytes in. A zero first
		// word means nothing is held, so no leave call is made.
		ulong num = (ulong)(*(long*)h);
		if (num != 0)
		{
			LeaveCriticalSection(num + 8uL);
		}
	}

	internal unsafe static int gwx(std.im* h)
	{
		return 0;
	}

	internal unsafe static int gwy(std.im* h)
	{
		return 6;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gwz(std.im* h)
	{
		return false;
	}

	internal unsafe static int gxb(std.im* h, _Mbstatet* __unnamed000, sbyte* _First2, sbyte* __unnamed002, sbyte** _Mid2)
	{
		*_Mid2 = _First2;
		return 0;
	}

	internal unsafe static ATL.jj* gxg(ATL.ji* h)
	{
		return *(ATL.jj**)h;
	}

	internal unsafe static ATL.jk** gxh(ATL.ji* h)
	{
		return (ATL.jk**)h;
	}

	internal unsafe static ATL.jk* gxi(ATL.ji* h)
	{
		return *(ATL.jk**)h;
	}

	internal unsafe static int gxn(ATL.hs* h, uint* pctinfo)
	{
		// A null output pointer is rejected with a negative HRESULT before any write; otherwise a
		// count of one is written and 0 returned.
		if (pctinfo == null)
		{
			return -2147467261;
		}
		*pctinfo = 1;
		return 0;
	}

	internal unsafe static ATL.hq* gxo(ATL.hq* h)
	{
		*(long*)h = 0L;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gxv(std.jm* h, std.jm* _Right)
	{
		return (byte)((!(*(SymbolInfo**)h == *(SymbolInfo**)_Right)) ? 1 : 0) != 0;
	}

	internal unsafe static std.jm* gxw(std.jm* h)
	{
		*(long*)h += 72L;
		return h;
	}

	internal unsafe static SymbolInfo* gxx(std.jm* h)
	{
		return *(SymbolInfo**)h;
	}

	internal unsafe static SymbolInfo* gxy(std.jm* h)
	{
		return *(SymbolInfo**)h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gyb(ATL.jn* h)
	{
		return (byte)((*(ITS_tsStorage.ItsStorage**)h == null) ? 1 : 0) != 0;
	}

	internal unsafe static ATL.jo* gyc(ATL.jn* h)
	{
		return *(ATL.jo**)h;
	}

	internal unsafe static ITS_tsStorage.ItsStorage* gyd(ATL.jn* h)
	{
		return *(ITS_tsStorage.ItsStorage**)h;
	}

	internal unsafe static ATL.ht* gyf(ATL.ht* h)
	{
		*(long*)h = 0L;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gyi(ts.hu* h, int* Key, std.ii* Result)
	{
		return Module1.hdl(h, Key, Result, true);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gyj(ts.hu* h, std.ii* Result)
	{
		return Module1.hdk(h, Result, false);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gyk(ts.hu* h, int* Key, std.ii* Result)
	{
		return Module1.hdl(h, Key, Result, false);
	}

	internal unsafe static SymbolInfo* gyp(std.jp* h)
	{
		return *(SymbolInfo**)h;
	}

	internal unsafe static std.jm* gyt(std.jp* h, std.jm* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static std.jq* gyt(std.jp* h, std.jq* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static void gyv(std.jp* h, SymbolInfo* _Val)
	{
		Module1.gyw(h, _Val);
	}

	internal unsafe static void gyy(std.jp* h)
	{
		Module1.hdn(h);
	}

	internal unsafe static void gzd(std.jr* h)
	{
		Module1.hed(h);
	}

	internal unsafe static ATL.jt* gzl(ATL.js* h)
	{
		return *(ATL.jt**)h;
	}

	internal unsafe static ATL.ho* gzn(ATL.ho* h)
	{
		*(long*)h = 0L;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gzo(std.gl* h, std.gl* _Right)
	{
		return (byte)((!(*(std.kz**)h == *(std.kz**)_Right)) ? 1 : 0) != 0;
	}

	internal unsafe static SymbolInfo* gzp(std.gl* h)
	{
		return (SymbolInfo*)(*(long*)h + 32L);
	}

	internal unsafe static std.gl* gzr(std.ju* h, std.gl* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool gzt(std.gm* h, std.gm* _Right)
	{
		return (byte)((!(*(std.ld**)h == *(std.ld**)_Right)) ? 1 : 0) != 0;
	}

	internal unsafe static std.jv* gzu(std.gm* h)
	{
		return (std.jv*)(*(long*)h + 32L);
	}

	internal unsafe static std.gm* gzw(std.jw* h, std.gm* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static std.ik* hab(std.hy* h, std.ik* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static int* hac(std.jx* h, ulong _Pos)
	{
		// Pointer arithmetic scales _Pos by the element size; _Pos is not compared with the
		// element count here.
		return *(int**)h + _Pos;
	}

	internal unsafe static void haf(std.jx* h, int* _Val)
	{
		Module1.hag(h, _Val);
	}

	internal unsafe static void hai(std.jx* h)
	{
		Module1.hfi(h);
	}

	internal unsafe static char* hak(std.jy* h, ulong _Pos)
	{
		return *(char**)h + _Pos;
	}

	internal unsafe static void hal(std.jy* h)
	{
		Module1.hfo(h);
	}

	internal unsafe static ITS_tsudfcom.ItsTable* han(hm* h)
	{
		ITS_tsudfcom.ItsTable* table = *(ITS_tsudfcom.ItsTable**)h;
		if (table == null)
		{
			_com_issue_error(-2147467261);
		}
		return table;
	}

	internal unsafe static ITS_tsudfcom.ItsTable* hao(hm* h)
	{
		return *(ITS_tsudfcom.ItsTable**)h;
	}

	internal unsafe static hm* haq(hm* h)
	{
		*(long*)h = 0L;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool har(jz* h, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (byte)((!(*(ITS_tsudfcom.ItsField**)h == null)) ? 1 : 0) != 0;
	}

	internal unsafe static ITS_tsudfcom.ItsField* hat(jz* h)
	{
		return *(ITS_tsudfcom.ItsField**)h;
	}

	internal unsafe static jz* hav(jz* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal unsafe static long hbg(std.ka* h, char* _Ptr, long _Count)
	{
		return Module1.kqz((std.kb*)h, _Ptr, _Count);
	}

	internal unsafe static long hbh(std.ka* h, char* _Ptr, long _Count)
	{
		return Module1.kqx((std.kb*)h, _Ptr, _Count);
	}

	internal unsafe static ATL.fi* hbz(ATL.fi* h, ATL.fi* strSrc)
	{
		Module1.hgy((ATL.kh*)h, (ATL.kh*)strSrc);
		return h;
	}

	internal unsafe static std.jv* hcl(std.jv* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hcn(std.ik* h, std.ik* _Right)
	{
		return (byte)((*(resolution_field**)h == *(resolution_field**)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.ik* hco(std.ik* h, resolution_field* _Parg, std._Container_base0* _Pvector)
	{
		*(resolution_field**)h = _Parg;
		return h;
	}

	internal unsafe static resolution_field** hcq(std.kl* h)
	{
		return (resolution_field**)h;
	}

	internal unsafe static std.km* hcr(std.kl* h)
	{
		return (std.km*)h;
	}

	internal unsafe static void hcs(ATL.ji* h, ATL.ji* other)
	{
		ATL.jk* m_pList = *(ATL.jk**)h;
		*(ATL.jk**)h = *(ATL.jk**)other;
		*(ATL.jk**)other = m_pList;
	}

	internal unsafe static ATL.ji* hct(ATL.ji* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal unsafe static void hcu(std.kr* h)
	{
		Module1.hpw((std.ms*)h, *(std.lu**)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hda(std.jm* h, std.jm* _Right)
	{
		return (byte)((*(SymbolInfo**)h == *(SymbolInfo**)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.jm* hdb(std.jm* h, SymbolInfo* _Parg, std._Container_base0* _Pvector)
	{
		*(SymbolInfo**)h = _Parg;
		return h;
	}

	internal unsafe static std.jq* hdc(std.jq* h, SymbolInfo* _Parg, std._Container_base0* _Pvector)
	{
		*(SymbolInfo**)h = _Parg;
		return h;
	}

	internal unsafe static SymbolInfo** hde(std.kt* h)
	{
		return (SymbolInfo**)h;
	}

	internal unsafe static SymbolInfo** mjk(std.kt* h)
	{
		return (SymbolInfo**)h;
	}

	internal unsafe static std.ku* hdf(std.kt* h)
	{
		return (std.ku*)h;
	}

	internal unsafe static std.ku* mjl(std.kt* h)
	{
		return (std.ku*)h;
	}

	internal unsafe static std.kv* hdg(std.kt* h)
	{
		return (std.kv*)h;
	}

	internal unsafe static void hdh(std.kt* h)
	{
	}

	internal unsafe static ATL.jn* hdj(ATL.jn* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal unsafe static void hdm(std.jp* h, SymbolInfo* A_0, SymbolInfo* A_1)
	{
	}

	internal unsafe static void hdo(std.jp* h, SymbolInfo* _First, SymbolInfo* _Last)
	{
		Module1.hpi(_First, _Last, (std.kv*)h);
	}

	internal unsafe static std.kw* hdx(std.kx* h)
	{
		return (std.kw*)h;
	}

	internal unsafe static std.ky* hdy(std.kx* h)
	{
		return (std.ky*)h;
	}

	internal unsafe static void hdz(std.kx* h)
	{
	}

	internal unsafe static void hea(std.kx* h)
	{
		Module1.hia(h);
	}

	internal unsafe static CustomDataFields* hef(std.ky* h, ulong _Count)
	{
		ulong num = _Count * 4uL;
		void* ptr;
		if (4611686018427387903uL < _Count)
		{
			num = 18446744073709551615uL;
			ptr = Module1.jpx(num);
		}
		else if (num >= 4096uL)
		{
			ptr = Module1.jpx(num);
		}
		else if (num != 0uL)
		{
			ptr = Module1.@new(num);
		}
		else
		{
			ptr = null;
		}
		return (CustomDataFields*)ptr;
	}

	internal unsafe static ATL.js* heg(ATL.js* h)
	{
		*(long*)h = 0L;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool heh(std.gl* h, std.gl* _Right)
	{
		return (byte)((*(std.kz**)h == *(std.kz**)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.gl* hei(std.gl* h, std.kz* _Pnode, std.la* _Plist)
	{
		*(std.kz**)h = _Pnode;
		return h;
	}

	internal unsafe static std.la* hej(std.lb* h)
	{
		return (std.la*)h;
	}

	internal unsafe static std.lc* hek(std.lb* h)
	{
		return (std.lc*)h;
	}

	internal unsafe static void hel(std.lb* h)
	{
		Module1.hqj((std.mu*)h, *(std.kz**)h);
	}

	internal unsafe static std.gl* heo(std.ju* h, std.gl* n, SymbolInfo* _Keyval)
	{
		*(std.kz**)n = Module1.hpr(h, _Keyval);
		return n;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool heq(std.gm* h, std.gm* _Right)
	{
		return (byte)((*(std.ld**)h == *(std.ld**)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.jv* her(std.gm* h)
	{
		return (std.jv*)(*(long*)h + 32L);
	}

	internal unsafe static std.gm* hes(std.gm* h, std.ld* _Pnode, std.le* _Plist)
	{
		*(std.ld**)h = _Pnode;
		return h;
	}

	internal unsafe static std.le* het(std.lf* h)
	{
		return (std.le*)h;
	}

	internal unsafe static std.ks* heu(std.lf* h)
	{
		return (std.ks*)h;
	}

	internal unsafe static void hev(std.lf* h)
	{
		Module1.hqm((std.mw*)h, *(std.ld**)h);
	}

	internal unsafe static std.gm* hey(std.jw* h, std.gm* n, int* _Keyval)
	{
		*(std.ld**)n = Module1.hps(h, _Keyval);
		return n;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hfa(std.lc* h, SymbolInfo* _Left, SymbolInfo* _Right)
	{
		return Module1.gth(_Left, _Right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hfb(std.ks* h, int* _Left, int* _Right)
	{
		return (byte)((*_Left < *_Right) ? 1 : 0) != 0;
	}

	internal unsafe static int** hfd(std.lg* h)
	{
		return (int**)h;
	}

	internal unsafe static int** mjw(std.lg* h)
	{
		return (int**)h;
	}

	internal unsafe static std.lh* hfe(std.lg* h)
	{
		return (std.lh*)h;
	}

	internal unsafe static void hfg(std.jx* h, int* A_0, int* A_1)
	{
	}

	internal unsafe static ulong hfl(std.jx* h)
	{
		return 4611686018427387903uL;
	}

	internal unsafe static char** hfn(std.li* h)
	{
		return (char**)h;
	}

	internal unsafe static sbyte* hfp(sbyte* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hfu(jz* h, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return (byte)((*(long*)h == 0L) ? 1 : 0) != 0;
	}

	internal unsafe static sbyte* hgb(std.ce* h)
	{
		return *(sbyte**)h;
	}

	internal unsafe static ushort hgs(ushort* _Meta)
	{
		ushort num = *_Meta;
		ushort result;
		if (num == 65535)
		{
			result = 0;
		}
		else
		{
			result = num;
		}
		ushort num2 = result;
		return num2;
	}

	internal unsafe static std.km* hgz(std.ls* h)
	{
		return (std.km*)h;
	}

	internal unsafe static void hha(std.ik* h, std.ik* _Right)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hhb(std.gj* h, std.gj* _Right)
	{
		return (byte)((!(*(long*)h == *(long*)_Right)) ? 1 : 0) != 0;
	}

	internal unsafe static std.ki* hhc(std.gk* h)
	{
		return (std.ki*)(*(long*)h + 32L);
	}

	internal unsafe static std.lu** hhd(std.lt* h)
	{
		return (std.lu**)(*(long*)h + 16L);
	}

	internal unsafe static std.lu** hhe(std.lt* h)
	{
		return *(std.lu***)h;
	}

	internal unsafe static std.lu** hhf(std.lt* h)
	{
		return (std.lu**)(*(long*)h + 8L);
	}

	internal unsafe static std.lt* hhg(std.kr* h)
	{
		return (std.lt*)h;
	}

	internal unsafe static std.lt* mkb(std.kr* h)
	{
		return (std.lt*)h;
	}

	internal unsafe static void hhh(std.kr* h, std.lu* _Pnode)
	{
		Module1.hpw((std.ms*)h, _Pnode);
	}

	internal unsafe static std.gk* hhm(std.jl* h, std.gk* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static std.ku* hho(std.lv* h)
	{
		return (std.ku*)h;
	}

	internal unsafe static std.ku* mkc(std.lv* h)
	{
		return (std.ku*)h;
	}

	internal unsafe static std.kv* hhp(std.lv* h)
	{
		return (std.kv*)h;
	}

	internal unsafe static void hhq(std.jm* h, std.jm* _Right)
	{
	}

	internal unsafe static std.kw* hhu(std.lw* h)
	{
		return (std.kw*)h;
	}

	internal unsafe static std.ky* hhv(std.lw* h)
	{
		return (std.ky*)h;
	}

	internal unsafe static void hhw(std.ij* h, std.kw* _Pdeque)
	{
		if (_Pdeque != null)
		{
			*(long*)h = *(long*)_Pdeque;
		}
	}

	internal unsafe static void hhx(std.ij* h, std.ij* _Right)
	{
	}

	internal unsafe static CustomDataFields** hhy(std.lx* h, ulong _Count)
	{
		ulong num = _Count * 8uL;
		void* ptr;
		if (2305843009213693951uL < _Count)
		{
			num = 18446744073709551615uL;
			ptr = Module1.jpx(num);
		}
		else if (num >= 4096uL)
		{
			ptr = Module1.jpx(num);
		}
		else if (num != 0uL)
		{
			ptr = Module1.@new(num);
		}
		else
		{
			ptr = null;
		}
		return (CustomDataFields**)ptr;
	}

	internal unsafe static std.kw* mjp(std.kx* h)
	{
		return (std.kw*)h;
	}

	internal unsafe static void hia(std.kx* h)
	{
		Module1.delete(*(void**)h, 16uL);
		*(long*)h = 0L;
	}

	internal unsafe static ulong hif(std.jr* h)
	{
		return 4611686018427387903uL;
	}

	internal unsafe static std.lz* hih(std.ly* h)
	{
		return (std.lz*)h;
	}

	internal unsafe static std.lc* hii(std.ly* h)
	{
		return (std.lc*)h;
	}

	internal unsafe static std.la* hij(std.lz* h)
	{
		return (std.la*)h;
	}

	internal unsafe static std.ma* hik(std.ma* h, std.kz* _Pnode, std.la* _Plist)
	{
		*(std.kz**)h = _Pnode;
		return h;
	}

	internal unsafe static std.la* mjr(std.lb* h)
	{
		return (std.la*)h;
	}

	internal unsafe static void hil(std.lb* h, std.kz* _Pnode)
	{
		Module1.hqj((std.mu*)h, _Pnode);
	}

	internal unsafe static SymbolInfo* hin(std.ju* h, SymbolInfo* _Val)
	{
		return _Val;
	}

	internal unsafe static std.gl* mjf(std.ju* h, std.gl* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static std.mc* hiq(std.mb* h)
	{
		return (std.mc*)h;
	}

	internal unsafe static std.ks* hir(std.mb* h)
	{
		return (std.ks*)h;
	}

	internal unsafe static std.le* his(std.mc* h)
	{
		return (std.le*)h;
	}

	internal unsafe static std.md* hit(std.md* h, std.ld* _Pnode, std.le* _Plist)
	{
		*(std.ld**)h = _Pnode;
		return h;
	}

	internal unsafe static std.le* mjt(std.lf* h)
	{
		return (std.le*)h;
	}

	internal unsafe static void hiu(std.lf* h, std.ld* _Pnode)
	{
		Module1.hqm((std.mw*)h, _Pnode);
	}

	internal unsafe static int* hiw(std.jw* h, std.jv* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static std.me* gzw(std.jw* h, std.me* n)
	{
		*(long*)n = *(long*)h;
		return n;
	}

	internal unsafe static std.lh* hja(std.mf* h)
	{
		return (std.lh*)h;
	}

	internal unsafe static ulong hjb(std.lh* A_0)
	{
		return 4611686018427387903uL;
	}

	internal unsafe static std.mh* hjd(std.lg* h)
	{
		return (std.mh*)h;
	}

	internal unsafe static std.mh* mkp(std.lg* h)
	{
		return (std.mh*)h;
	}

	internal unsafe static std.lh* mjx(std.lg* h)
	{
		return (std.lh*)h;
	}

	internal unsafe static void hje(std.lg* h)
	{
	}

	internal unsafe static void hjg(std.jx* h, int* _First, int* _Last)
	{
	}

	internal unsafe static void hjh(std.jx* h, int* _First, int* _Last, int* _Dest)
	{
		Module1.hqy(_First, _Last, _Dest, (std.lh*)h);
	}

	internal unsafe static int* hji(std.lh* h, ulong _Count)
	{
		ulong num = _Count * 4uL;
		void* ptr;
		if (4611686018427387903uL < _Count)
		{
			num = 18446744073709551615uL;
			ptr = Module1.jpx(num);
		}
		else if (num >= 4096uL)
		{
			ptr = Module1.jpx(num);
		}
		else if (num != 0uL)
		{
			ptr = Module1.@new(num);
		}
		else
		{
			ptr = null;
		}
		return (int*)ptr;
	}

	internal unsafe static std.mi* hjm(std.li* h)
	{
		return (std.mi*)h;
	}

	internal unsafe static std.mj* hjn(std.li* h)
	{
		return (std.mj*)h;
	}

	internal unsafe static void hjo(std.li* h)
	{
	}

	internal unsafe static void hjp(std.jy* h, char* _First, char* _Last)
	{
	}

	internal unsafe static std.mj* hjs(std.mj* h, std.mj* _Al)
	{
		return h;
	}

	internal unsafe static sbyte* hjx(std.gi* h)
	{
		return *(sbyte**)h;
	}

	internal static int hkb(int _Mode)
	{
		int num = 0;
		int num3;
		if ((_Mode & 1) != 0)
		{
			int num2 = num;
			num3 = num2;
		}
		else
		{
			num3 = 4;
		}
		num = num3;
		if ((_Mode & 2) == 0)
		{
			num |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			num |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			num |= 16;
		}
		return num;
	}

	internal unsafe static char* hkd(ATL.kh* h)
	{
		return *(char**)h;
	}

	internal unsafe static std.ki* hke(std.ki* _Val)
	{
		return _Val;
	}

	internal unsafe static std.mr* hkf(std.mq* h)
	{
		return (std.mr*)h;
	}

	internal unsafe static std.mr* mkt(std.mq* h)
	{
		return (std.mr*)h;
	}

	internal unsafe static std.lt* hkg(std.mr* h)
	{
		return (std.lt*)h;
	}

	internal unsafe static std.lt* mku(std.mr* h)
	{
		return (std.lt*)h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hkh(std.gj* h, std.gj* _Right)
	{
		return (byte)((*(long*)h == *(long*)_Right) ? 1 : 0) != 0;
	}
}
