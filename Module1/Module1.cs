/*
 * Helpers that native data-buffer and data-access code calls through raw pointers to wrapper
 * structs. Almost every wrapper keeps its only pointer in its first eight bytes, so most methods
 * read, write or zero that one field. The helpers decode bits of a tick or bar status word, manage
 * page-granular buffers through VirtualAlloc and VirtualFree, return COM interface pointers or
 * raise a COM error when they are missing, and guard a SAFEARRAY holder through lock, unlock and
 * destroy. The rest does node sizing, allocation and freeing for tree- and list-based containers,
 * where every node is deleted with the same byte size it was allocated with.
 */
using ITS_DataSeriesBuffer;
using ITS_mcdam;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using ATCenterProxyLib;
using ATL;
using BugSlayerUtil;
using PowerLanguage;
using PowerLanguage.PLDataLoader;
using PowerLanguage.PLDataLoader.i;
using PowerLanguage.PLDataLoader.Native;
using std;
using ts;
using tsDateTime;

internal partial class Module1
{
	/// <summary>
	/// Compares only the first eight bytes of each SDateTime as signed 64-bit integers, inclusive
	/// at both ends, so a value equal to _from or _to counts as in range; this holds only while
	/// that field orders the same way as time.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDateTimeInRange(SDateTime* _dt, SDateTime* _from, SDateTime* _to)
	{
		byte result;
		if (*(long*)_dt >= *(long*)_from && *(long*)_dt <= *(long*)_to)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Reinterprets the field array as a SAFEARRAY holder, so release follows DestroySafeArray:
	/// unlock, destroy, and clear the pointer only when both succeed.
	/// </summary>
	internal unsafe static void ReleaseVariantArray(ts.SVariantFieldArray* self)
	{
		Module1.DestroySafeArray((hp*)self);
	}

	/// <summary>
	/// Bit 16 (65536) wins and gives Bid; otherwise only bit 17 survives the shift-and-mask, so the
	/// result is 0 or 2. For example, 0x20000 gives (0x20000 &gt;&gt; 16) &amp; 2 = 2, and 0x10000
	/// gives Bid whatever bit 17 holds.
	/// </summary>
	internal static ETickTradedSide GetTickTradedSide(uint _status)
	{
		ETickTradedSide result;
		if ((_status & 65536U) != 0U)
		{
			result = ETickTradedSide.Bid;
		}
		else
		{
			result = (ETickTradedSide)(_status >> 16 & 2U);
		}
		return result;
	}

	/// <summary>
	/// Tests bits 11 to 15 in a fixed order and returns on the first set bit, so the order settles
	/// status words that carry several flags. For example, 12288 (bits 12 and 13) yields Between,
	/// not AtBid, and a word with none of these bits yields Unknown.
	/// </summary>
	internal static ETickTradedSideEx GetTickTradedSideEx(uint _status)
	{
		ETickTradedSideEx result;
		if ((_status & 2048U) != 0U)
		{
			result = ETickTradedSideEx.AtAsk;
		}
		else if ((_status & 4096U) != 0U)
		{
			result = ETickTradedSideEx.Between;
		}
		else if ((_status & 8192U) != 0U)
		{
			result = ETickTradedSideEx.AtBid;
		}
		else if ((_status & 16384U) != 0U)
		{
			result = ETickTradedSideEx.BelowBid;
		}
		else if ((_status & 32768U) != 0U)
		{
			result = ETickTradedSideEx.AboveAsk;
		}
		else
		{
			result = ETickTradedSideEx.Unknown;
		}
		return result;
	}

	/// <summary>
	/// Bit 3 (value 8) takes priority and yields Close; otherwise the state is the inverted lowest
	/// bit.
	/// </summary>
	internal static EBarState GetBarState(uint _status)
	{
		EBarState result;
		if ((_status & 8U) != 0U)
		{
			result = EBarState.Close;
		}
		else
		{
			// ~_status & 1 is 1 when bit 0 is clear and 0 when it is set. For example, status 0
			// gives 1 and status 1 gives 0, while status 9 returned Close above.
			result = (EBarState)(~_status & 1U);
		}
		return result;
	}

	/// <summary>
	/// The buffer wrappers below share one layout: a single pointer at offset 0 that the Alloc
	/// method sets and the Free method hands back to VirtualFree.
	/// </summary>
	internal unsafe static STPOBlock* GetPriceBufferHead(dq* self)
	{
		return (STPOBlock*)(*(long*)self);
	}

	/// <summary>
	/// VirtualFree with size 0 and MEM_RELEASE (32768) releases the whole region reserved by the
	/// matching Alloc call; the stored pointer is left as it was, so it must not be used or freed
	/// again.
	/// </summary>
	internal unsafe static void FreePriceBuffer(dq* self)
	{
		Module1.VirtualFree((void*)(*(long*)self), 0UL, 32768U);
	}

	/// <summary>
	/// Reserves and commits read/write pages for _count records of 36 bytes each; the product is
	/// not checked for overflow, and on failure VirtualAlloc returns null, which is stored as is,
	/// so callers must test the head before writing.
	/// </summary>
	internal unsafe static dq* AllocPriceBuffer(dq* self, ulong _count)
	{
		*(long*)self = (long)Module1.VirtualAlloc(null, _count * 36UL, 12288U, 4U);
		return self;
	}

	internal unsafe static SPriceVolume* GetPriceVolumeBufferHead(dr* self)
	{
		return (SPriceVolume*)(*(long*)self);
	}

	internal unsafe static void FreePriceVolumeBuffer(dr* self)
	{
		Module1.VirtualFree((void*)(*(long*)self), 0UL, 32768U);
	}

	/// <summary>
	/// Same scheme with 24-byte records: a count of 1000 requests 24000 bytes, which the system
	/// rounds up to whole pages.
	/// </summary>
	internal unsafe static dr* AllocPriceVolumeBuffer(dr* self, ulong _count)
	{
		*(long*)self = (long)Module1.VirtualAlloc(null, _count * 24UL, 12288U, 4U);
		return self;
	}

	internal unsafe static STPOBar* GetPriceBarBufferHead(ds* self)
	{
		return (STPOBar*)(*(long*)self);
	}

	internal unsafe static void FreePriceBarBuffer(ds* self)
	{
		Module1.VirtualFree((void*)(*(long*)self), 0UL, 32768U);
	}

	/// <summary>
	/// Same scheme with 124-byte records per slot.
	/// </summary>
	internal unsafe static ds* AllocPriceBarBuffer(ds* self, ulong _count)
	{
		*(long*)self = (long)Module1.VirtualAlloc(null, _count * 124UL, 12288U, 4U);
		return self;
	}

	internal unsafe static SBar* GetBarBufferHead(du* self)
	{
		return (SBar*)(*(long*)self);
	}

	internal unsafe static void FreeBarBuffer(du* self)
	{
		Module1.VirtualFree((void*)(*(long*)self), 0UL, 32768U);
	}

	/// <summary>
	/// Same scheme with 96-byte SBar records; for example, 1000 bars request 96000 bytes.
	/// </summary>
	internal unsafe static du* AllocBarBuffer(du* self, ulong _count)
	{
		*(long*)self = (long)Module1.VirtualAlloc(null, _count * 96UL, 12288U, 4U);
		return self;
	}

	/// <summary>
	/// The interface getters below read the stored pointer and raise E_POINTER through
	/// _com_issue_error when it is zero, so a caller never gets a null interface back without an
	/// error being issued.
	/// </summary>
	internal unsafe static IBufferGetPriceVolumes* GetPriceVolumesInterface(dg* self)
	{
		ulong num = (ulong)(*(long*)self);
		if (num == 0UL)
		{
			Module1._com_issue_error(-2147467261);
		}
		return (IBufferGetPriceVolumes*)num;
	}

	internal unsafe static IBufferGetData* GetDataInterface(dv* self)
	{
		ulong num = (ulong)(*(long*)self);
		if (num == 0UL)
		{
			Module1._com_issue_error(-2147467261);
		}
		return (IBufferGetData*)num;
	}

	internal unsafe static ImcSeriaDataAccessTPO* GetSeriesDataAccessTPO(df* self)
	{
		ulong num = (ulong)(*(long*)self);
		if (num == 0UL)
		{
			Module1._com_issue_error(-2147467261);
		}
		return (ImcSeriaDataAccessTPO*)num;
	}

	internal unsafe static ImcSeriaDataAccess* GetSeriesDataAccess(dx* self)
	{
		ulong num = (ulong)(*(long*)self);
		if (num == 0UL)
		{
			Module1._com_issue_error(-2147467261);
		}
		return (ImcSeriaDataAccess*)num;
	}

	/// <summary>
	/// True when the stored pointer is non-zero; this check issues no error, unlike the getters
	/// around it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasPointer(de* self)
	{
		int num;
		if (*(long*)self != 0L)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// The four Reserve/Release chunk pairs are identical: each chunk is committed read/write
	/// memory of the exact size asked for and must be released as a whole with MEM_RELEASE, never
	/// in part.
	/// </summary>
	internal unsafe static void ReleaseChunkA(void* ptr)
	{
		Module1.VirtualFree(ptr, 0UL, 32768U);
	}

	internal unsafe static void* ReserveChunkA(ulong _chunk_size)
	{
		return Module1.VirtualAlloc(null, _chunk_size, 12288U, 4U);
	}

	internal unsafe static void ReleaseChunkB(void* ptr)
	{
		Module1.VirtualFree(ptr, 0UL, 32768U);
	}

	internal unsafe static void* ReserveChunkB(ulong _chunk_size)
	{
		return Module1.VirtualAlloc(null, _chunk_size, 12288U, 4U);
	}

	internal unsafe static void ReleaseChunkC(void* ptr)
	{
		Module1.VirtualFree(ptr, 0UL, 32768U);
	}

	internal unsafe static void* ReserveChunkC(ulong _chunk_size)
	{
		return Module1.VirtualAlloc(null, _chunk_size, 12288U, 4U);
	}

	internal unsafe static void ReleaseChunkD(void* ptr)
	{
		Module1.VirtualFree(ptr, 0UL, 32768U);
	}

	internal unsafe static void* ReserveChunkD(ulong _chunk_size)
	{
		return Module1.VirtualAlloc(null, _chunk_size, 12288U, 4U);
	}

	/// <summary>
	/// Both getters return the pointer at offset 0 unchecked, so either may return null.
	/// </summary>
	internal unsafe static CRequestHandlerImpl* GetRequestHandler(NativeBlock56* self)
	{
		return (CRequestHandlerImpl*)(*(long*)self);
	}

	internal unsafe static CRequestHandlerImpl* GetRequestHandlerFromBase(dy* self)
	{
		return (CRequestHandlerImpl*)(*(long*)self);
	}

	/// <summary>
	/// No-op: SBar elements need no destruction, so destroying a range only has to free storage
	/// elsewhere.
	/// </summary>
	internal unsafe static void DestroyBarRange(SBar** _First, SBar** _Last)
	{
	}

	internal unsafe static SBar* UnfancyBarPointer(SBar* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Runs jiz on the object first, then frees its 136 bytes only when bit 0 of flags is set; with
	/// flags 0 the memory is left to its owner. The pointer is returned in both cases.
	/// </summary>
	internal unsafe static void* DestroyRequestHandler(CRequestHandlerImpl* self, uint flags)
	{
		Module1.jiz(self);
		if ((flags & 1U) != 0U)
		{
			Module1.delete(self, 136UL);
		}
		return self;
	}

	/// <summary>
	/// Both release variants hand the block to jka as a dy, so they depend on the two layouts
	/// sharing that base at offset 0.
	/// </summary>
	internal unsafe static void ReleaseSharedHandler(dz* self)
	{
		Module1.jka((dy*)self);
	}

	/// <summary>
	/// The first eight bytes hold a GCHandle as an integer; it is freed and then zeroed so the slot
	/// reads as empty afterwards.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeGCHandle(eb* self)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(long*)self);
		gchandle.Free();
		*(long*)self = 0L;
	}

	internal unsafe static void ReleaseSharedHandlerAlt(NativeBlock99* self)
	{
		Module1.jka((dy*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullPointer(dv* self, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(long*)self != 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNullPointer(de* self, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Same E_POINTER guard as the interface getters, returning the raw IUnknown pointer without
	/// changing any reference count.
	/// </summary>
	internal unsafe static IUnknown* GetUnknownPointer(de* self)
	{
		ulong num = (ulong)(*(long*)self);
		if (num == 0UL)
		{
			Module1._com_issue_error(-2147467261);
		}
		return (IUnknown*)num;
	}

	internal unsafe static void DestroyAllocator(ea* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullHandle(dv* self, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(long*)self == 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullHandleAlt(de* self, int @null)
	{
		if (@null != 0)
		{
			Module1._com_issue_error(-2147467261);
		}
		return *(long*)self == 0L;
	}

	/// <summary>
	/// Plain three-step exchange of the two pointer values; nothing is released or
	/// reference-counted.
	/// </summary>
	internal unsafe static void SwapRequestHandlers(CRequestHandlerImpl** _Left, CRequestHandlerImpl** _Right)
	{
		CRequestHandlerImpl* ptr = (CRequestHandlerImpl*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	internal unsafe static void SwapRefCountBases(_Ref_count_base** _Left, _Ref_count_base** _Right)
	{
		_Ref_count_base* ptr = (_Ref_count_base*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	internal unsafe static CRequestHandlerImpl** ForwardRequestHandlerPointer(CRequestHandlerImpl** _Arg)
	{
		return _Arg;
	}

	internal unsafe static _Ref_count_base** ForwardRefCountBasePointer(_Ref_count_base** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Always returns null, so callers can never get a deleter back from this base.
	/// </summary>
	internal unsafe static void* GetDeleter(_Ref_count_base* self, type_info* typeInfo)
	{
		void* result = null;
		return result;
	}

	/// <summary>
	/// Reads the counter as a signed int and reinterprets the bits, so a stored -1 comes back as
	/// 4294967295.
	/// </summary>
	internal unsafe static uint ReadCounter(uint* _Counter)
	{
		return (uint)(*(int*)_Counter);
	}

	internal unsafe static void DestroyRefCountBase(_Ref_count_base* self)
	{
	}

	internal unsafe static void DestroyCriticalSectionWrapper(ATL.CComCriticalSection* self)
	{
	}

	/// <summary>
	/// Deletes the Win32 critical section that the ATL wrapper starts with and always reports 0.
	/// </summary>
	internal unsafe static int DeleteCriticalSectionSafe(ATL.CComCriticalSection* self)
	{
		Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
		return 0;
	}

	/// <summary>
	/// Unlocks without checking the result, hands back the SAFEARRAY and zeroes the holder, so the
	/// caller now owns the array and must destroy it.
	/// </summary>
	internal unsafe static tagSAFEARRAY* DetachSafeArray(hp* self)
	{
		Module1.SafeArrayUnlock((tagSAFEARRAY*)(*(long*)self));
		tagSAFEARRAY* result = (tagSAFEARRAY*)(*(long*)self);
		*(long*)self = 0L;
		return result;
	}

	internal unsafe static hp* InitSafeArrayHolder(hp* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static void DisposeSafeArrayHolder(hp* self)
	{
		Module1.DestroySafeArray(self);
	}

	/// <summary>
	/// Always reports VARTYPE 12 (VT_VARIANT), matching GetSafeArrayElement, which copies each
	/// element into a tagVARIANT.
	/// </summary>
	internal unsafe static ushort GetSafeArrayVarType(hp* self)
	{
		return 12;
	}

	internal unsafe static int UnlockSafeArray(hp* self)
	{
		return Module1.SafeArrayUnlock((tagSAFEARRAY*)(*(long*)self));
	}

	/// <summary>
	/// Returns 0 for an empty holder. Otherwise it returns the first failing HRESULT from unlock or
	/// destroy and keeps the pointer in that case, so a failed destroy can be retried; the holder
	/// is zeroed only when both calls succeed.
	/// </summary>
	internal unsafe static int DestroySafeArray(hp* self)
	{
		int result = 0;
		ulong num = (ulong)(*(long*)self);
		if (num != 0UL)
		{
			result = Module1.SafeArrayUnlock((tagSAFEARRAY*)num);
			if (result >= 0)
			{
				result = Module1.SafeArrayDestroy((tagSAFEARRAY*)(*(long*)self));
				if (result >= 0)
				{
					*(long*)self = 0L;
				}
			}
		}
		return result;
	}

	internal unsafe static int LockSafeArray(hp* self)
	{
		return Module1.SafeArrayLock((tagSAFEARRAY*)(*(long*)self));
	}

	/// <summary>
	/// Stores the HRESULT in the first four bytes of the exception object and returns it so the
	/// call can be chained.
	/// </summary>
	internal unsafe static CAtlException* SetAtlExceptionHResult(CAtlException* self, int hr)
	{
		*(int*)self = hr;
		return self;
	}

	/// <summary>
	/// Forwards to SafeArrayGetElement, which needs the index array to match the array's dimension
	/// count and returns an HRESULT instead of throwing.
	/// </summary>
	internal unsafe static int GetSafeArrayElement(hp* self, int* alIndex, tagVARIANT* t)
	{
		return Module1.SafeArrayGetElement((tagSAFEARRAY*)(*(long*)self), alIndex, (void*)t);
	}

	/// <summary>
	/// Scales days by 8.64E+09, adds 0.5 so the truncating cast rounds a non-negative product to
	/// nearest, adds the fixed offset, then multiplies by 100. For example, 1.0 gives (8640000000 +
	/// 5992643520000000) * 100 = 599265216000000000.
	/// </summary>
	internal unsafe static SNanoDT* ConvertOADateToNanoDT(SNanoDT* self, double* _Date)
	{
		*(long*)self = ((long)(*_Date * 8.64E+09 + 0.5) + 5992643520000000L) * 100L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Identity([MarshalAs(UnmanagedType.U1)] bool x)
	{
		return x;
	}

	internal unsafe static uint GetLastErrorCode(SaveLastError* self)
	{
		return (uint)(*(int*)self);
	}

	internal unsafe static _bstr_t* InitBstr(_bstr_t* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static ic* InitComPointer(ic* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Structured exceptions from InitializeCriticalSection are caught here, so failure comes back
	/// as an HRESULT instead of an exception.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	internal unsafe static int TryInitializeCriticalSection(BugSlayerUtil.CComCriticalSection* self)
	{
		int result = 0;
		try
		{
			Module1.InitializeCriticalSection((_RTL_CRITICAL_SECTION*)self);
		}
		catch when (true)
		{
			int result2;
			// The exception code STATUS_NO_MEMORY (-1073741801) maps to E_OUTOFMEMORY, and any
			// other code maps to E_FAIL; on success the result stays 0.
			if (Marshal.GetExceptionCode() != -1073741801)
			{
				result2 = -2147467259;
			}
			else
			{
				result2 = -2147024882;
			}
			result = result2;
		}
		return result;
	}

	/// <summary>
	/// Initialization is left entirely to joe, and the same pointer is returned.
	/// </summary>
	internal unsafe static ig* InitAutoCriticalSection(ig* self)
	{
		Module1.joe((BugSlayerUtil.CComAutoCriticalSection*)self);
		return self;
	}

	/// <summary>
	/// Both flag getters return static fields whose values are set outside these helpers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetGlobalFlag()
	{
		return Module1.bgu;
	}

	internal unsafe static NativeBlock47* ForwardMapValue(NativeBlock47* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeBlock47* ForwardMapValueAlt(NativeBlock47* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Map node values start 32 bytes into the node, after its link fields and header bytes; every
	/// value getter for tree and list nodes uses this offset.
	/// </summary>
	internal unsafe static NativeBlock47* GetIteratorValue(cy* self)
	{
		return (NativeBlock47*)(*(long*)self + 32L);
	}

	internal unsafe static NativeBlock47* ForwardMapValueRef(NativeBlock47* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeBlock47* GetIteratorValueAlt(cy* self)
	{
		return (NativeBlock47*)(*(long*)self + 32L);
	}

	internal unsafe static NativeBlock47* GetMapIteratorValue(ii* self)
	{
		return (NativeBlock47*)(*(long*)self + 32L);
	}

	internal unsafe static NativeBlock47* GetMapIteratorValueAlt(ii* self)
	{
		return (NativeBlock47*)(*(long*)self + 32L);
	}

	internal unsafe static iq* GetTreeAllocBase(ip* self)
	{
		return (iq*)((void*)self);
	}

	internal unsafe static iq* GetTreeAllocBaseFromTree(ir* self)
	{
		return (iq*)((void*)self);
	}

	/// <summary>
	/// The uint casts make the order unsigned: a key of 0xFFFFFFFF is greater than 1, whereas as a
	/// signed int it would be -1 and sort first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLessThanUInt(ij* self, uint* _Left, uint* _Right)
	{
		bool result = (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
		return result;
	}

	/// <summary>
	/// Wraps jov's node pointer in the iterator the caller supplies and returns that iterator.
	/// </summary>
	internal unsafe static ii* FindMapNode(ij* self, ii* result, uint* _Keyval)
	{
		*(long*)result = (long)Module1.jov(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Tree nodes are always freed with the 48-byte size used by AllocateNodes.
	/// </summary>
	internal unsafe static void FreeTreeNode(ir* self, it* _Pnode)
	{
		Module1.FreeNode((ix*)((void*)self), _Pnode);
	}

	internal unsafe static iy* InitTreeIterator(iy* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static cy* InitMapIterator(cy* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static ja* GetTreeValue(iz* self)
	{
		return (ja*)((void*)self);
	}

	internal unsafe static ja* GetTreeValueFromTree(ir* self)
	{
		return (ja*)((void*)self);
	}

	internal unsafe static cy* AdvanceMapIterator(cy* self)
	{
		Module1.jpi((iy*)((void*)self));
		return self;
	}

	internal unsafe static ii* AdvanceMapIteratorAlt(ii* self)
	{
		Module1.jpi((iy*)((void*)self));
		return self;
	}

	internal unsafe static iq* GetTreeAllocBaseAlt(ip* self)
	{
		return (iq*)((void*)self);
	}

	internal unsafe static iq* GetTreeAllocBaseFromTreeAlt(ir* self)
	{
		return (iq*)((void*)self);
	}

	internal unsafe static uint* GetKeyFromValue(NativeBlock47* _Val)
	{
		return (uint*)_Val;
	}

	internal unsafe static uint* GetKey(ij* self, NativeBlock47* _Val)
	{
		return (uint*)_Val;
	}

	internal unsafe static ii* ForwardMapIterator(ii* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// ulong.MaxValue / 48 rounded down: the largest count whose byte size of count * 48 still fits
	/// in 64 bits.
	/// </summary>
	internal unsafe static ulong GetMaxNodeCountIx(ix* allocator)
	{
		return 384307168202282325UL;
	}

	internal unsafe static ix* GetTreeNodeAllocator(iz* self)
	{
		return (ix*)((void*)self);
	}

	internal unsafe static iz* GetTreeValueBase(ip* self)
	{
		return (iz*)((void*)self);
	}

	internal unsafe static ix* GetTreeNodeAllocatorFromTree(ir* self)
	{
		return (ix*)((void*)self);
	}

	internal unsafe static ulong GetMaxNodeCountIj(ij* self)
	{
		return 384307168202282325UL;
	}

	/// <summary>
	/// Returns the node without writing the value into it, so callers must not rely on this to fill
	/// a node.
	/// </summary>
	internal unsafe static it* ConstructNodeValue(ij* self, it* _Node, NativeBlock47* value)
	{
		return _Node;
	}

	internal unsafe static void DiscardTreeNode(ij* self, it* _Newnode)
	{
		Module1.FreeNode((ix*)((void*)self), _Newnode);
	}

	internal unsafe static NativeBlock47* ForwardMapValueArg(NativeBlock47* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ii* ForwardMapIteratorArg(ii* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock43* FindSetNode(NativeBlock07* self, NativeBlock43* result, uint* _Keyval)
	{
		Module1.jqe(self, result, _Keyval);
		return result;
	}

	internal unsafe static ix* GetTreeAllocator(ix* self)
	{
		return self;
	}

	/// <summary>
	/// Sizes the request as _Count * 48. Counts above the limit are forced to ulong.MaxValue, so
	/// the product cannot wrap to a small size; that size then goes to the large-block path.
	/// </summary>
	internal unsafe static it* AllocateNodes(ix* self, ulong _Count)
	{
		ulong num = _Count * 48UL;
		if (384307168202282325UL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* result;
		// Requests of 4096 bytes or more go through khd and smaller ones through new, while zero
		// yields null. For example, 100 nodes (4800 bytes) use khd, and 10 nodes (480 bytes) use
		// new.
		if (num >= 4096UL)
		{
			result = Module1.khd(num);
		}
		else if (num != 0UL)
		{
			result = Module1.@new(num);
		}
		else
		{
			result = null;
		}
		return (it*)result;
	}

	internal unsafe static it** ForwardNodePointer(it** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructNodePointer(ix* allocator, it** _Ptr, it** value)
	{
		*(long*)_Ptr = *(long*)value;
	}

	/// <summary>
	/// The sentinel head built by jqp is stored at offset 0, where GetTreeHead and FreeTreeHead
	/// later read it.
	/// </summary>
	internal unsafe static void CreateTreeHead(ir* self)
	{
		*(long*)self = (long)Module1.jqp(self);
	}

	internal unsafe static void FreeTreeNodeAlt(ir* self, it* _Pnode)
	{
		Module1.FreeNode((ix*)((void*)self), _Pnode);
	}

	internal unsafe static void FreeTreeHead(ir* self)
	{
		// Frees the sentinel head itself, so it must follow the freeing of every other node and
		// comes last.
		Module1.FreeNode((ix*)((void*)self), (it*)(*(long*)self));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualIterator(cy* self, cy* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualIterator(cy* self, cy* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// From the head node, offset 8 holds the root link and offset 16 the rightmost link.
	/// </summary>
	internal unsafe static it** GetTreeRightmost(ja* self)
	{
		return (it**)(*(long*)self + 16L);
	}

	internal unsafe static it** GetTreeRoot(ja* self)
	{
		return (it**)(*(long*)self + 8L);
	}

	internal unsafe static ix* GetTreeNodeAllocatorAlt(iz* self)
	{
		return (ix*)((void*)self);
	}

	internal unsafe static ix* GetTreeNodeAllocatorFromTreeAlt(ir* self)
	{
		return (ix*)((void*)self);
	}

	internal unsafe static void DestroyMapValue(ix* allocator, NativeBlock47* _Ptr)
	{
	}

	internal unsafe static NativeBlock47* ForwardMapValuePtr(NativeBlock47* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyNodePointer(ix* allocator, it** _Ptr)
	{
	}

	internal unsafe static it** ForwardNodePointerAlt(it** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Frees with a fixed 48 bytes; a node from AllocateNodesAlt, which is 56 bytes, must go
	/// through FreeNodeAlt instead.
	/// </summary>
	internal unsafe static void FreeNode(ix* _Al, it* _Ptr)
	{
		Module1.delete(_Ptr, 48UL);
	}

	internal unsafe static cy* RetreatMapIterator(cy* self)
	{
		Module1.jro((iy*)((void*)self));
		return self;
	}

	/// <summary>
	/// Copies the head pointer at offset 0 into the result iterator, so the iterator starts at the
	/// sentinel.
	/// </summary>
	internal unsafe static ii* GetTreeHeadIterator(ij* self, ii* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static ja* GetTreeValueAlt(iz* self)
	{
		return (ja*)((void*)self);
	}

	internal unsafe static iz* GetTreeValueBaseAlt(ip* self)
	{
		return (iz*)((void*)self);
	}

	internal unsafe static ja* GetTreeValueFromTreeAlt(ir* self)
	{
		return (ja*)((void*)self);
	}

	/// <summary>
	/// These constructors store only the node pointer and ignore the container argument, so an
	/// iterator is just one pointer.
	/// </summary>
	internal unsafe static iy* InitTreeIterator(iy* self, it* _Pnode, ja* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static cy* InitMapIterator(cy* self, it* _Pnode, ja* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static ii* InitMapConstIterator(ii* self, it* _Pnode, ja* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static ja* ForwardTreeValue(ja* _Val)
	{
		return _Val;
	}

	internal unsafe static it** GetTreeHead(ja* self)
	{
		return (it**)(*(long*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetGlobalFlagAlt()
	{
		return Module1.bgv;
	}

	internal unsafe static jf* GetListAllocator(jf* self)
	{
		return self;
	}

	/// <summary>
	/// List and set containers mirror the tree scheme with 56-byte nodes; their head pointer also
	/// sits at offset 0.
	/// </summary>
	internal unsafe static void CreateListHead(jj* self)
	{
		*(long*)self = (long)Module1.jsi(self);
	}

	internal unsafe static void FreeListNode(jj* self, jk* _Pnode)
	{
		Module1.FreeNodeAlt((jf*)((void*)self), _Pnode);
	}

	internal unsafe static void FreeListHead(jj* self)
	{
		Module1.FreeNodeAlt((jf*)((void*)self), (jk*)(*(long*)self));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualNode(co* self, co* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static NativeBlock48* ForwardSetValue(NativeBlock48* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// List and set node values likewise start 32 bytes into the node.
	/// </summary>
	internal unsafe static NativeBlock48* GetListIteratorValue(co* self)
	{
		return (NativeBlock48*)(*(long*)self + 32L);
	}

	internal unsafe static NativeBlock48* GetSetIteratorValue(jn* self)
	{
		return (NativeBlock48*)(*(long*)self + 32L);
	}

	internal unsafe static NativeBlock48* GetSetIteratorValueAlt(jn* self)
	{
		return (NativeBlock48*)(*(long*)self + 32L);
	}

	internal unsafe static iq* GetListAllocBase(ji* self)
	{
		return (iq*)((void*)self);
	}

	internal unsafe static iq* GetListAllocBaseFromList(jj* self)
	{
		return (iq*)((void*)self);
	}

	/// <summary>
	/// Unsigned comparison of the two keys, with the same wrap-around behaviour as IsLessThanUInt.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLessThanUIntAlt(jl* self, uint* _Left, uint* _Right)
	{
		return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
	}

	internal unsafe static jn* FindSetNodeAlt(jl* self, jn* result, uint* _Keyval)
	{
		*(long*)result = (long)Module1.jtg(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Returns _Count * 56 when it fits and ulong.MaxValue otherwise. For example, 2 gives 112,
	/// while 329406144173384851 is past ulong.MaxValue / 56 and gives ulong.MaxValue.
	/// </summary>
	internal static ulong ComputeNodeBytes(ulong _Count)
	{
		ulong result = _Count * 56UL;
		ulong result2;
		if (329406144173384850UL >= _Count)
		{
			result2 = result;
		}
		else
		{
			result2 = ulong.MaxValue;
		}
		result = result2;
		return result;
	}

	/// <summary>
	/// Same allocation policy as AllocateNodes with 56-byte nodes. For example, 73 nodes (4088
	/// bytes) use new, and 74 nodes (4144 bytes) use khd.
	/// </summary>
	internal unsafe static jk* AllocateNodesAlt(jf* self, ulong _Count)
	{
		ulong num = _Count * 56UL;
		if (329406144173384850UL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* result;
		if (num >= 4096UL)
		{
			result = Module1.khd(num);
		}
		else if (num != 0UL)
		{
			result = Module1.@new(num);
		}
		else
		{
			result = null;
		}
		return (jk*)result;
	}

	internal unsafe static jk** ForwardListNodePointer(jk** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructListNodePointer(jf* allocator, jk** _Ptr, jk** value)
	{
		*(long*)_Ptr = *(long*)value;
	}

	internal unsafe static uint* ForwardKey(uint* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The tuple holds one pointer to the key, so this returns that stored pointer rather than the
	/// tuple's own address.
	/// </summary>
	internal unsafe static uint* GetTupleKey(jr* _Tuple)
	{
		return (uint*)(*(long*)_Tuple);
	}

	internal unsafe static jr* ForwardTuple(jr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static js* ForwardPiecewise(js* _Arg)
	{
		return _Arg;
	}

	internal unsafe static jt* GetHashAllocator(jt* self)
	{
		return self;
	}

	/// <summary>
	/// The hash container's head is built by jtw and kept at offset 0, where FreeHashHead frees it
	/// last.
	/// </summary>
	internal unsafe static void CreateHashHead(jx* self)
	{
		*(long*)self = (long)Module1.jtw(self);
	}

	internal unsafe static void DiscardListNode(jj* self, jk* _Pnode)
	{
		Module1.FreeNodeAlt((jf*)((void*)self), _Pnode);
	}

	internal unsafe static jr* ForwardTupleAlt(jr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static kb* InitListIterator(kb* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static co* InitListConstIterator(co* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static jg* GetListValue(jh* self)
	{
		return (jg*)((void*)self);
	}

	internal unsafe static jg* GetListValueFromList(jj* self)
	{
		return (jg*)((void*)self);
	}

	internal unsafe static co* AdvanceListIterator(co* self)
	{
		Module1.juo((kb*)((void*)self));
		return self;
	}

	internal unsafe static jn* GetListHeadIterator(jl* self, jn* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualNode(co* self, co* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static co* RetreatListIterator(co* self)
	{
		Module1.jut((kb*)((void*)self));
		return self;
	}

	internal unsafe static jn* RetreatSetIterator(jn* self)
	{
		Module1.jut((kb*)((void*)self));
		return self;
	}

	internal unsafe static iq* GetListAllocBaseAlt(ji* self)
	{
		return (iq*)((void*)self);
	}

	internal unsafe static iq* GetListAllocBaseFromListAlt(jj* self)
	{
		return (iq*)((void*)self);
	}

	internal unsafe static uint* GetSetKeyFromValue(NativeBlock48* _Val)
	{
		return (uint*)_Val;
	}

	internal unsafe static uint* GetSetKey(jl* self, NativeBlock48* _Val)
	{
		return (uint*)_Val;
	}

	internal unsafe static jn* ForwardSetIterator(jn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static jg* GetListValueAlt(jh* self)
	{
		return (jg*)((void*)self);
	}

	internal unsafe static jg* GetListValueFromListAlt(jj* self)
	{
		return (jg*)((void*)self);
	}

	internal unsafe static ulong GetMaxNodeCount(jf* allocator)
	{
		return 329406144173384850UL;
	}

	internal unsafe static jf* GetListNodeAllocator(jh* self)
	{
		return (jf*)((void*)self);
	}

	internal unsafe static jh* GetListValueBase(ji* self)
	{
		return (jh*)((void*)self);
	}

	internal unsafe static jf* GetListNodeAllocatorFromList(jj* self)
	{
		return (jf*)((void*)self);
	}

	internal unsafe static ulong GetMaxNodeCountJl(jl* self)
	{
		return 329406144173384850UL;
	}

	internal unsafe static jk* ConstructSetNodeValue(jl* self, jk* _Node, NativeBlock48* value)
	{
		return _Node;
	}

	/// <summary>
	/// Head, root at offset 8 and rightmost at offset 16 follow the same node layout as the tree
	/// getters.
	/// </summary>
	internal unsafe static jk** GetListHeadNode(jg* self)
	{
		return (jk**)(*(long*)self);
	}

	internal unsafe static jk** GetListRightmost(jg* self)
	{
		return (jk**)(*(long*)self + 16L);
	}

	internal unsafe static jk** GetListRoot(jg* self)
	{
		return (jk**)(*(long*)self + 8L);
	}

	internal unsafe static kb* InitListIterator(kb* self, jk* _Pnode, jg* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static co* InitListConstIterator(co* self, jk* _Pnode, jg* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static jn* InitSetIterator(jn* self, jk* _Pnode, jg* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static jg* ForwardListValue(jg* _Val)
	{
		return _Val;
	}

	internal unsafe static jf* GetListNodeAllocatorAlt(jh* self)
	{
		return (jf*)((void*)self);
	}

	internal unsafe static jh* GetListValueBaseAlt(ji* self)
	{
		return (jh*)((void*)self);
	}

	internal unsafe static jf* GetListNodeAllocatorFromListAlt(jj* self)
	{
		return (jf*)((void*)self);
	}

	/// <summary>
	/// Hash nodes are freed through jyl with the container reinterpreted as its allocator at offset
	/// 0.
	/// </summary>
	internal unsafe static void FreeHashNode(jx* self, jy* _Pnode)
	{
		Module1.jyl((jt*)((void*)self), _Pnode);
	}

	internal unsafe static void FreeHashHead(jx* self)
	{
		Module1.jyl((jt*)((void*)self), (jy*)(*(long*)self));
	}

	internal unsafe static void DestroyKey(jt* allocator, uint* _Ptr)
	{
	}

	internal unsafe static cv* DisposeContainer(cv* self)
	{
		Module1.jvx((kf*)((void*)self));
		return self;
	}

	/// <summary>
	/// Unlike the map, a set value does own resources: jwd is called with flag 0 before the node is
	/// freed.
	/// </summary>
	internal unsafe static void DestroySetValue(jf* allocator, NativeBlock48* _Ptr)
	{
		Module1.jwd(_Ptr, 0U);
	}

	internal unsafe static NativeBlock48* ForwardSetValuePtr(NativeBlock48* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyListNodePointer(jf* allocator, jk** _Ptr)
	{
	}

	internal unsafe static jk** ForwardListNodePointerAlt(jk** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The 56-byte size must match AllocateNodesAlt.
	/// </summary>
	internal unsafe static void FreeNodeAlt(jf* _Al, jk* _Ptr)
	{
		Module1.delete(_Ptr, 56UL);
	}

	internal unsafe static NativeBlock48* ForwardSetValueArg(NativeBlock48* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The key reference and the key tuples below all store only the address of the key, so that
	/// key must outlive them.
	/// </summary>
	internal unsafe static kg* InitKeyReference(kg* self, uint* _Arg)
	{
		*(long*)self = (long)_Arg;
		return self;
	}

	/// <summary>
	/// The _Exact_args_t tag only selects this overload; it carries no data.
	/// </summary>
	internal unsafe static jr* InitKeyTuple(jr* self, _Exact_args_t exactArgs, uint* _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	internal unsafe static jr* InitKeyTupleAlt(jr* self, uint* _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	internal unsafe static jr* InitKeyTupleRef(jr* self, uint* key)
	{
		*(long*)self = (long)key;
		return self;
	}

	internal unsafe static uint* ForwardKeyAlt(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static jn* ForwardSetIteratorAlt(jn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Wraps jww's lookup result in the caller-supplied result block and returns it.
	/// </summary>
	internal unsafe static NativeBlock44* FindHashNode(NativeBlock08* self, NativeBlock44* result, uint* _Keyval)
	{
		Module1.jww(self, result, _Keyval);
		return result;
	}

	internal unsafe static uint* ForwardKeyArg(uint* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The vector base sits at offset 0 of the derived wrapper, so the cast keeps the same address.
	/// </summary>
	internal unsafe static ju* CastToVectorBase(jv* self)
	{
		return (ju*)((void*)self);
	}
}
