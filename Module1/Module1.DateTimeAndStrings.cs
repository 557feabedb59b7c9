internal partial class Module1 {
	/// <summary>
	/// Returns the same address retyped, so a yy view and a ys view of one object share storage and
	/// no data is copied.
	/// </summary>
	internal static unsafe std.yy* mmm(std.ys* h) {
		return (std.yy*)h;
	}
	/// <summary>
	/// The node pointer goes into the first eight bytes of h and _Plist is ignored, so the result
	/// is a bare pointer wrapper; jdc, jfp, jih, jii and jlk below follow the same pattern for
	/// their own types.
	/// </summary>
	internal static unsafe std.yw* jdb(std.yw* h, std.yt* _Pnode, std.yy* _Plist) {
		*(long*)h = (long)_Pnode;
		return h;
	}
	internal static unsafe std.di* jdc(std.di* h, std.yt* _Pnode, std.yy* _Plist) {
		*(long*)h = (long)_Pnode;
		return h;
	}
	internal static unsafe std.ym* jfp(std.ym* h, std.yt* _Pnode, std.yy* _Plist) {
		*(long*)h = (long)_Pnode;
		return h;
	}
	internal static unsafe std.yy* jfq(std.yy* _Val) {
		return _Val;
	}
	/// <summary>
	/// Reads the pointer held in h's first field and returns it as the yt** address; a zeroed h
	/// gives a null result.
	/// </summary>
	internal static unsafe std.yt** jfr(std.yy* h) {
		return (std.yt**)(*(long*)h);
	}
	/// <summary>
	/// A freshly built handle holder starts at zero, which jmm and jmn treat as "nothing to close".
	/// </summary>
	internal static unsafe ATL.CHandle* jgb(ATL.CHandle* h) {
		*(long*)h = 0L;
		return h;
	}
	internal static unsafe ATL.CEvent* jgc(ATL.CEvent* h) {
		*(long*)h = 0L;
		return h;
	}
	/// <summary>
	/// The client pointer goes into the static field bqu rather than into h, so every zc built this
	/// way overwrites the one shared value; h itself is returned untouched.
	/// </summary>
	internal static unsafe BugSlayerUtil.zc* jgd(BugSlayerUtil.zc* h, BugSlayerUtil.BugSlayerClient* object_) {
		bqu = object_;
		return h;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool jge() {
		return brm;
	}
	/// <summary>
	/// A null data pointer yields length 0 without calling SysStringLen; otherwise the stored
	/// pointer value is passed on as it stands.
	/// </summary>
	internal static unsafe uint jgj(_bstr_t.Data_t* h) {
		ulong n = (ulong)(*(long*)h);
		return n == 0uL ? 0u : Module1.SysStringLen(n);
	}
	/// <summary>
	/// Unsigned addition wraps on overflow, and a wrapped sum is smaller than either operand.
	/// Example: 4294967295 + 2 wraps to 1, and 1 &lt; 2 returns the negative error code with
	/// *puResult left untouched. On success the sum is stored and 0 is returned.
	/// </summary>
	internal static unsafe int jgl(uint uAugend, uint uAddend, uint* puResult) {
		uint num = uAugend + uAddend;
		if (num < uAddend) {
			return -2147024362;
		}
		*puResult = num;
		return 0;
	}
	/// <summary>
	/// The product is formed in 64 bits, so it cannot overflow before the check. Example: 65536 *
	/// 65536 = 4294967296 exceeds 4294967295, so the error code is returned and *puResult is not
	/// written.
	/// </summary>
	internal static unsafe int jgm(uint uMultiplicand, uint uMultiplier, uint* puResult) {
		ulong num = (ulong)uMultiplicand * (ulong)uMultiplier;
		bool flag = num <= 4294967295uL;
		int result;
		if (flag) {
			*puResult = (uint)num;
			result = 0;
		} else {
			result = -2147024362;
		}
		return result;
	}
	internal static unsafe _bstr_t* jgo(_bstr_t* h, _bstr_t* s) {
		// Allocates a 24-byte data block and builds it from h and s through ipd while h still
		// holds its old pointer, so ipd can read h's previous contents. If ipd throws, the raw
		// block is freed before the exception is rethrown.
		_bstr_t.Data_t* mem = (_bstr_t.Data_t*)Module1.@new(24uL);
		_bstr_t.Data_t* ptr;
		try {
			ptr = mem != (_bstr_t.Data_t*)0 ? Module1.ipd(mem, h, s) : (_bstr_t.Data_t*)0;
		} catch {
			Module1.delete(mem, 24uL);
			throw;
		}
		// A null result means the allocation failed, and it is reported through _com_issue_error
		// with a negative code.
		if (ptr == (_bstr_t.Data_t*)0) {
			_com_issue_error(-2147024882);
		}
		// The old data is released only after the new block exists, so a failed build leaves h
		// unchanged; the new pointer then replaces it.
		ulong num = (ulong)(*(long*)h);
		bool flag = num != 0uL;
		if (flag) {
			Module1.jnf(num);
			*(long*)h = 0L;
		}
		*(long*)h = (long)((ulong)ptr);
		return h;
	}
	/// <summary>
	/// Only negative result codes are raised; zero and positive codes pass silently.
	/// </summary>
	internal static void jgs(int hr) {
		bool flag = hr < 0;
		if (flag) {
			_com_issue_error(hr);
		}
	}
	/// <summary>
	/// A null pSrc means the conversion happens in place on h. The call is skipped only when the
	/// source is h itself and h's first 16 bits already equal the requested type, so a variant that
	/// already has the target type is left alone. A failed conversion is raised as an error.
	/// </summary>
	internal static unsafe void jgt(_variant_t* h, ushort vartype, _variant_t* pSrc) {
		bool flag = pSrc == (_variant_t*)0;
		if (flag) {
			pSrc = h;
		}
		bool flag2 = h != pSrc || vartype != *(ushort*)h;
		if (flag2) {
			int num = Module1.VariantChangeType((tagVARIANT*)h, (tagVARIANT*)pSrc, 0, vartype);
			bool flag3 = num < 0;
			if (flag3) {
				_com_issue_error(num);
			}
		}
	}
	internal static unsafe int jgw(ATL.CEvent* h) {
		return Module1.PulseEvent(*(long*)h);
	}
	internal static unsafe std.zh* jhe(std.zh* _Val) {
		return _Val;
	}
	internal static unsafe std.zh* jhf(std.zh* _Val) {
		return _Val;
	}
	/// <summary>
	/// Returns the address 32 bytes past the node that h's first field points to; jhm, jhn and jho
	/// use the same offset, so all four reach the same slot of a node.
	/// </summary>
	internal static unsafe std.zh* jhg(std.dj* h) {
		return (std.zh*)(*(long*)h + 32L);
	}
	internal static unsafe std.zh* jhl(std.zh* _Val) {
		return _Val;
	}
	internal static unsafe std.zh* jhm(std.dj* h) {
		return (std.zh*)(*(long*)h + 32L);
	}
	internal static unsafe std.zh* jhn(std.zf* h) {
		return (std.zh*)(*(long*)h + 32L);
	}
	internal static unsafe std.zh* jho(std.zf* h) {
		return (std.zh*)(*(long*)h + 32L);
	}
	internal static unsafe std.wu* jhp(std.zl* h) {
		return (std.wu*)h;
	}
	internal static unsafe std.wu* jhq(std.zm* h) {
		return (std.wu*)h;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jhr(std.zg* h, uint* _Left, uint* _Right) {
		return *_Left < *_Right;
	}
	/// <summary>
	/// Stores the result of jhs for the key into n's first field and returns n, so the caller gets
	/// a node-pointer wrapper.
	/// </summary>
	internal static unsafe std.zf* jht(std.zg* h, std.zf* n, uint* _Keyval) {
		*(long*)n = Module1.jhs(h, _Keyval);
		return n;
	}
	internal static unsafe uint* jhv(std.wx* _Tuple) {
		return (uint*)(*(long*)_Tuple);
	}
	internal static unsafe std.wx* jhw(std.wx* _Arg) {
		return _Arg;
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.os* jhz(std.os* h, std.os* A_0) {
		return h;
	}
	internal static unsafe void jic(std.zm* h, std.zn* _Pnode) {
		Module1.jld((std.zp*)h, _Pnode);
	}
	internal static unsafe std.os* jie(std.os* _Arg) {
		return _Arg;
	}
	internal static unsafe std.wx* jif(std.wx* _Arg) {
		return _Arg;
	}
	internal static unsafe std.piecewise_construct_t* jig(std.piecewise_construct_t* _Arg) {
		return _Arg;
	}
	internal static unsafe std.zq* jih(std.zq* h) {
		*(long*)h = 0L;
		return h;
	}
	internal static unsafe std.dj* jii(std.dj* h) {
		*(long*)h = 0L;
		return h;
	}
	internal static unsafe std.zs* jij(std.zr* h) {
		return (std.zs*)h;
	}
	internal static unsafe std.zs* jik(std.zm* h) {
		return (std.zs*)h;
	}
	internal static unsafe std.dj* jin(std.dj* h) {
		Module1.jim((std.zq*)h);
		return h;
	}
	internal static unsafe std.zf* jio(std.zf* h) {
		Module1.jim((std.zq*)h);
		return h;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jip(std.wu* h, uint* _Left, uint* _Right) {
		return *_Left < *_Right;
	}
	internal static unsafe std.wu* mmq(std.zl* h) {
		return (std.wu*)h;
	}
	internal static unsafe std.wu* mmr(std.zm* h) {
		return (std.wu*)h;
	}
	internal static unsafe uint* jiq(std.zh* _Val) {
		return (uint*)_Val;
	}
	internal static unsafe uint* jir(std.zg* h, std.zh* _Val) {
		return (uint*)_Val;
	}
	internal static unsafe std.zf* jit(std.zf* _Arg) {
		return _Arg;
	}
	/// <summary>
	/// 384307168202282325 is the largest count whose product with 48 still fits in a ulong
	/// (384307168202282325 * 48 = 18446744073709551600), matching the 48-byte node size used by
	/// jka, jkb and jld.
	/// </summary>
	internal static unsafe ulong jiv(std.zp* A_0) {
		return 384307168202282325uL;
	}
	internal static unsafe std.zp* jiw(std.zr* h) {
		return (std.zp*)h;
	}
	internal static unsafe std.zr* jix(std.zl* h) {
		return (std.zr*)h;
	}
	internal static unsafe std.zp* jiy(std.zm* h) {
		return (std.zp*)h;
	}
	internal static unsafe ulong jiz(std.zg* h) {
		return 384307168202282325uL;
	}
	internal static unsafe std.zn* jja(std.zg* h, std.zn* _Node, std.zh* __unnamed001) {
		return _Node;
	}
	internal static unsafe void jjc(std.zg* h, std.zn* _Newnode) {
		Module1.jld((std.zp*)h, _Newnode);
	}
	internal static unsafe std.zh* jje(std.zh* _Arg) {
		return _Arg;
	}
	internal static unsafe std.os* jhz(std.os* h) {
		return h;
	}
	internal static unsafe std.os* jjh(std.os* h) {
		return h;
	}
	internal static unsafe std.os* jji(std.os* h, std._Exact_args_t A_0) {
		return h;
	}
	internal static unsafe std.zv* jjj(std.zv* h, uint* _Arg) {
		*(long*)h = (long)_Arg;
		return h;
	}
	internal static unsafe std.wx* jjk(std.wx* h, std._Exact_args_t __unnamed000, uint* _This_arg) {
		*(long*)h = (long)_This_arg;
		return h;
	}
	internal static unsafe std.wx* jjl(std.wx* h, uint* _This_arg) {
		*(long*)h = (long)_This_arg;
		return h;
	}
	internal static unsafe std.wx* jjm(std.wx* h, uint* n) {
		*(long*)h = (long)n;
		return h;
	}
	internal static unsafe uint* jjn(uint* _Arg) {
		return _Arg;
	}
	internal static unsafe std.zf* jjo(std.zf* _Arg) {
		return _Arg;
	}
	internal static unsafe bool* jjp(bool* _Arg) {
		return _Arg;
	}
	internal static unsafe std.zu* jjs(std.zw* h, std.zu* n, uint* _Keyval) {
		Module1.jjr(h, n, _Keyval);
		return n;
	}
	internal static unsafe std.wu* jju(std.wu* _Arg) {
		return _Arg;
	}
	internal static unsafe std.zp* jjv(std.zp* h) {
		return h;
	}
	internal static unsafe std._Zero_then_variadic_args_t* jjy(std._Zero_then_variadic_args_t* _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Computes the byte size for _Count 48-byte nodes and saturates to ulong.MaxValue when the
	/// product would overflow. Example: _Count 3 gives 144, while _Count 384307168202282326 gives
	/// ulong.MaxValue.
	/// </summary>
	internal static ulong jka(ulong _Count) {
		ulong num = _Count * 48uL;
		bool flag = 384307168202282325uL >= _Count;
		ulong result;
		if (flag) {
			result = num;
		} else {
			result = ulong.MaxValue;
		}
		return result;
	}
	/// <summary>
	/// Sizes the request like jka, then sends sizes of 4096 bytes or more to jpx and smaller
	/// nonzero sizes to new. A zero count gives a null pointer without allocating, so callers must
	/// accept null for an empty request.
	/// </summary>
	internal static unsafe std.zn* jkb(std.zp* h, ulong _Count) {
		ulong num = _Count * 48uL;
		bool flag = 384307168202282325uL < _Count;
		if (flag) {
			num = ulong.MaxValue;
		}
		bool flag2 = num >= 4096uL;
		void* ptr;
		if (flag2) {
			ptr = Module1.jpx(num);
		} else {
			bool flag3 = num != 0uL;
			if (flag3) {
				ptr = Module1.@new(num);
			} else {
				ptr = (void*)0;
			}
		}
		return (std.zn*)ptr;
	}
	internal static unsafe std.zn** jkc(std.zn** _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Copies the pointer held in h into *_Ptr; the allocator argument is not used.
	/// </summary>
	internal static unsafe void jkd(std.zp* __unnamed000, std.zn** _Ptr, std.zn** h) {
		*(long*)_Ptr = *(long*)h;
	}
	internal static unsafe void jkg(std.zm* h) {
		*(long*)h = (long)Module1.jkf(h);
	}
	internal static unsafe void jkk(std.zm* h, std.zn* _Pnode) {
		Module1.jld((std.zp*)h, _Pnode);
	}
	/// <summary>
	/// Frees the node that h's first field points to, using the fixed 48-byte size in jld; the
	/// field itself is not cleared here.
	/// </summary>
	internal static unsafe void jkl(std.zm* h) {
		Module1.jld((std.zp*)h, (std.zn*)(*(long*)h));
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jko(std.dj* h, std.dj* _Right) {
		return *(long*)h == *(long*)_Right;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jkp(std.dj* h, std.dj* _Right) {
		return !(*(long*)h == *(long*)_Right);
	}
	/// <summary>
	/// Reads the pointer in h's first field and returns the address 16 bytes into what it points
	/// to; jku uses 8 bytes and jlm uses 0 for neighbouring slots of the same block.
	/// </summary>
	internal static unsafe std.zn** jkq(std.zs* h) {
		return (std.zn**)(*(long*)h + 16L);
	}
	internal static unsafe sbyte* jks(sbyte* _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Swaps two single bytes through a temporary, so passing the same address twice leaves the
	/// byte unchanged.
	/// </summary>
	internal static unsafe void jkt(sbyte* _Left, sbyte* _Right) {
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}
	internal static unsafe std.zn** jku(std.zs* h) {
		return (std.zn**)(*(long*)h + 8L);
	}
	internal static unsafe std.zp* mmv(std.zr* h) {
		return (std.zp*)h;
	}
	internal static unsafe std.zp* mmx(std.zm* h) {
		return (std.zp*)h;
	}
	internal static unsafe void jky(std.zp* __unnamed000, std.zh* _Ptr) {
	}
	internal static unsafe std.zh* jkz(std.zh* _Val) {
		return _Val;
	}
	internal static unsafe void jla(std.zp* __unnamed000, std.zn** _Ptr) {
	}
	internal static unsafe std.zn** jlb(std.zn** _Val) {
		return _Val;
	}
	/// <summary>
	/// Always frees exactly 48 bytes whatever was allocated, so every pointer passed here must be a
	/// single node obtained with the 48-byte size from jkb.
	/// </summary>
	internal static unsafe void jld(std.zp* _Al, std.zn* _Ptr) {
		Module1.delete(_Ptr, 48uL);
	}
	internal static unsafe std.dj* jlh(std.dj* h) {
		Module1.jlg((std.zq*)h);
		return h;
	}
	/// <summary>
	/// Copies h's first field into n, giving n the same node pointer that h holds.
	/// </summary>
	internal static unsafe std.zf* jli(std.zg* h, std.zf* n) {
		*(long*)n = *(long*)h;
		return n;
	}
	internal static unsafe std.zs* mmt(std.zr* h) {
		return (std.zs*)h;
	}
	internal static unsafe std.zr* mmw(std.zl* h) {
		return (std.zr*)h;
	}
	internal static unsafe std.zs* mmu(std.zm* h) {
		return (std.zs*)h;
	}
	internal static unsafe void jlj(std._Iterator_base0* h, void* A_0) {
	}
	internal static unsafe std.zq* jih(std.zq* h, std.zn* _Pnode, std.zs* _Plist) {
		*(long*)h = (long)_Pnode;
		return h;
	}
	internal static unsafe std.dj* jii(std.dj* h, std.zn* _Pnode, std.zs* _Plist) {
		*(long*)h = (long)_Pnode;
		return h;
	}
	internal static unsafe std.zf* jlk(std.zf* h, std.zn* _Pnode, std.zs* _Plist) {
		*(long*)h = (long)_Pnode;
		return h;
	}
	internal static unsafe std.zs* jll(std.zs* _Val) {
		return _Val;
	}
	internal static unsafe std.zn** jlm(std.zs* h) {
		return (std.zn**)(*(long*)h);
	}
	/// <summary>
	/// Releases the critical section and reports 0; the object must not be entered again afterwards
	/// unless it is initialized anew.
	/// </summary>
	internal static unsafe int jmf(BugSlayerUtil.CComCriticalSection* h) {
		Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}
	internal static unsafe void jmg(BugSlayerUtil.CComAutoCriticalSection* h) {
		Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
	}
	internal static unsafe void jmh(wl* h) {
		Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
	}
	/// <summary>
	/// Leaves brk true only if it was already true and the first byte of h is nonzero, so one zero
	/// byte clears it for good; jmj applies the same rule to brk, jmk and jml to brl, and jmp and
	/// jmq to brm, whose value jge returns.
	/// </summary>
	internal static unsafe void jmi(BugSlayerUtil.wm* h) {
		bool flag = *(sbyte*)h == 0 || !Module1.brk;
		if (flag) {
			Module1.brk = false;
		} else {
			Module1.brk = true;
		}
	}
	internal static unsafe void jmj(BugSlayerUtil.wr* h) {
		bool flag = *(sbyte*)h == 0 || !Module1.brk;
		if (flag) {
			Module1.brk = false;
		} else {
			Module1.brk = true;
		}
	}
	internal static unsafe void jmk(BugSlayerUtil.xg* h) {
		bool flag = *(sbyte*)h == 0 || !Module1.brl;
		if (flag) {
			Module1.brl = false;
		} else {
			Module1.brl = true;
		}
	}
	internal static unsafe void jml(BugSlayerUtil.yl* h) {
		bool flag = *(sbyte*)h == 0 || !Module1.brl;
		if (flag) {
			Module1.brl = false;
		} else {
			Module1.brl = true;
		}
	}
	/// <summary>
	/// Closes the handle only when it is nonzero and then zeroes it, so a second call does nothing;
	/// jmn and jmo repeat this for their types.
	/// </summary>
	internal static unsafe void jmm(ATL.CHandle* h) {
		ulong num = (ulong)(*(long*)h);
		bool flag = num != 0uL;
		if (flag) {
			Module1.CloseHandle(num);
			*(long*)h = 0L;
		}
	}
	internal static unsafe void jmn(ATL.CHandle* h) {
		ulong num = (ulong)(*(long*)h);
		bool flag = num != 0uL;
		if (flag) {
			Module1.CloseHandle(num);
			*(long*)h = 0L;
		}
	}
	internal static unsafe void jmo(ATL.CEvent* h) {
		ulong num = (ulong)(*(long*)h);
		bool flag = num != 0uL;
		if (flag) {
			Module1.CloseHandle(num);
			*(long*)h = 0L;
		}
	}
	internal static unsafe void jmp(BugSlayerUtil.zd* h) {
		bool flag = *(sbyte*)h == 0 || !Module1.brm;
		if (flag) {
			Module1.brm = false;
		} else {
			Module1.brm = true;
		}
	}
	internal static unsafe void jmq(BugSlayerUtil.zj* h) {
		bool flag = *(sbyte*)h == 0 || !Module1.brm;
		if (flag) {
			Module1.brm = false;
		} else {
			Module1.brm = true;
		}
	}
	/// <summary>
	/// Enters the critical section and reports 0; each call must be paired with jmu on the same
	/// object.
	/// </summary>
	internal static unsafe int jmr(BugSlayerUtil.CComCriticalSection* h) {
		Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}
	/// <summary>
	/// The guard records the lock before entering it, and jmv later leaves through that recorded
	/// pointer, so a guard built here must be released with jmv and not copied to another owner
	/// first.
	/// </summary>
	internal static unsafe wl.Guard* jms(wl.Guard* h, BugSlayerUtil.CComAutoCriticalSection* lock_) {
		*(long*)h = (long)lock_;
		Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)lock_);
		return h;
	}
	internal static unsafe int jmu(BugSlayerUtil.CComCriticalSection* h) {
		Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}
	internal static unsafe void jmv(wl.Guard* h) {
		Module1.LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)h);
	}
	internal static unsafe void* jnb(ulong sz) {
		return Module1.@new(sz);
	}
	internal static unsafe void jnd(_bstr_t.Data_t* h) {
		Module1.jnc(h);
	}
	/// <summary>
	/// Runs jnc on the block, then frees its 24 bytes only when bit 0 of A_0 is set; the same
	/// address is returned either way.
	/// </summary>
	internal static unsafe void* jne(_bstr_t.Data_t* h, uint A_0) {
		Module1.jnc(h);
		bool flag = (A_0 & 1u) != 0u;
		if (flag) {
			Module1.delete(h, 24uL);
		}
		return h;
	}
	/// <summary>
	/// Releases the data pointer through jnf only when it is nonzero and then zeroes it, making
	/// repeat calls harmless; jnh is identical.
	/// </summary>
	internal static unsafe void jng(_bstr_t* h) {
		ulong num = (ulong)(*(long*)h);
		bool flag = num != 0uL;
		if (flag) {
			Module1.jnf(num);
			*(long*)h = 0L;
		}
	}
	internal static unsafe void jnh(_bstr_t* h) {
		ulong num = (ulong)(*(long*)h);
		bool flag = num != 0uL;
		if (flag) {
			Module1.jnf(num);
			*(long*)h = 0L;
		}
	}
	internal static unsafe _variant_t* ifd(_variant_t* h) {
		Module1.VariantInit((tagVARIANT*)h);
		return h;
	}
	internal static unsafe void jno(_variant_t* h) {
		Module1.VariantClear((tagVARIANT*)h);
	}
	internal static unsafe char** jnv(_bstr_t.Data_t* h) {
		return (char**)h;
	}
	/// <summary>
	/// A null interface pointer is raised as an error with a negative code instead of being
	/// returned; joh below returns the pointer without this check.
	/// </summary>
	internal static unsafe ITS_BugSlayerUtil.IBugSlayer* jnx(wj* h) {
		ulong num = (ulong)(*(long*)h);
		bool flag = num == 0uL;
		if (flag) {
			_com_issue_error(-2147467261);
		}
		return (ITS_BugSlayerUtil.IBugSlayer*)num;
	}
	/// <summary>
	/// Captures the thread's last-error value into the first int, and jod writes it back, so code
	/// between the two calls can change the last error without the caller seeing it.
	/// </summary>
	internal static unsafe BugSlayerUtil.SaveLastError* job(BugSlayerUtil.SaveLastError* h) {
		*(int*)h = (int)Module1.GetLastError();
		return h;
	}
	internal static unsafe void jod(BugSlayerUtil.SaveLastError* h) {
		Module1.SetLastError((uint)(*(int*)h));
	}
	internal static unsafe BugSlayerUtil.NoLock.Guard* jof(BugSlayerUtil.NoLock* h, BugSlayerUtil.NoLock.Guard* n) {
		return n;
	}
	internal static unsafe ITS_BugSlayerUtil.IBugSlayer* joh(wj* h) {
		return *(ITS_BugSlayerUtil.IBugSlayer**)h;
	}
	internal static unsafe void joi(BugSlayerUtil.FakeBuilderManager* h) {
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jon(wj* h) {
		return *(long*)h != 0L;
	}
	/// <summary>
	/// Returns the stored interface pointer and zeroes the holder, so ownership passes to the
	/// caller and the holder no longer refers to it.
	/// </summary>
	internal static unsafe ITS_BugSlayerUtil.IBugSlayer* joo(wj* h) {
		long num = *(long*)h;
		*(long*)h = 0L;
		return (ITS_BugSlayerUtil.IBugSlayer*)num;
	}
	internal static unsafe BugSlayerUtil.ProcessResult* jos(BugSlayerUtil.ProcessResult* h, BugSlayerUtil.BugSlayerClient* pBugSlayer_) {
		*(long*)h = (long)pBugSlayer_;
		return h;
	}
	internal static unsafe std.mj* jou(std.mj* _Arg) {
		return _Arg;
	}
	internal static unsafe void jow(std.ue* h) {
	}
	internal static unsafe void jox(std.mj* __unnamed000, char** _Ptr) {
	}
	internal static unsafe std.mj* jpa(std.mj* h) {
		return h;
	}
	internal static unsafe std.uf._Bxty* jpb(std.uf._Bxty* h) {
		return h;
	}
	internal static unsafe void jpf(std.uf._Bxty* h) {
	}
	internal static unsafe void jpg(std.uf* h) {
	}
	internal static unsafe void jph(std.aac* h) {
	}
	internal static unsafe void jpi(std.ue* h) {
	}
	/// <summary>
	/// The count is in 2-byte characters, so it is doubled into a byte count for memmove, which
	/// allows overlapping ranges; jpl does the same.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N) {
		return (char*)Module1.memmove(_S1, _S2, _N * 2uL);
	}
	internal static unsafe char* jpl(char* _First1, char* _First2, ulong _Count) {
		return (char*)Module1.memmove(_First1, _First2, _Count * 2uL);
	}
	internal static unsafe std.uf* jpn(std.aac* h) {
		return (std.uf*)h;
	}
	internal static unsafe std.uf* jpo(std.ue* h) {
		return (std.uf*)h;
	}
	internal static unsafe ulong jpp(std.mj* A_0) {
		return long.MaxValue;
	}
	internal static unsafe std.mj* jpq(std.aac* h) {
		return (std.mj*)h;
	}
	internal static unsafe std.mj* jpr(std.ue* h) {
		return (std.mj*)h;
	}
	/// <summary>
	/// Returns the pointer to the smaller value and returns _Left on ties; jpv returns the larger
	/// one, again preferring _Left on ties.
	/// </summary>
	internal static unsafe ulong* jps(ulong* _Left, ulong* _Right) {
		return (*_Right >= *_Left) ? _Left : _Right;
	}
	internal static long jpt() {
		return long.MaxValue;
	}
	internal static unsafe ulong jpu(std.hl* h) {
		return 9223372036854775806uL;
	}
	internal static unsafe std.uf* mmy(std.aac* h) {
		return (std.uf*)h;
	}
	internal static unsafe std.uf* mmz(std.ue* h) {
		return (std.uf*)h;
	}
	internal static unsafe ulong* jpv(ulong* _Left, ulong* _Right) {
		return (*_Left >= *_Right) ? _Left : _Right;
	}
	internal static unsafe std.mj* mna(std.aac* h) {
		return (std.mj*)h;
	}
	internal static unsafe std.mj* mnb(std.ue* h) {
		return (std.mj*)h;
	}
	internal static unsafe void* jpy(ulong _Bytes) {
		return Module1.@new(_Bytes);
	}
	/// <summary>
	/// Sizes under 4096 bytes come from new, with zero giving null, while larger sizes go to jpx,
	/// mirroring the branches inside jkb and jqb.
	/// </summary>
	internal static unsafe void* jpz(ulong _Bytes) {
		bool flag = _Bytes < 4096uL;
		void* result;
		if (flag) {
			bool flag2 = _Bytes != 0uL;
			if (flag2) {
				result = Module1.@new(_Bytes);
			} else {
				result = (void*)0;
			}
		} else {
			result = Module1.jpx(_Bytes);
		}
		return result;
	}
	/// <summary>
	/// Doubles a character count into bytes and saturates to ulong.MaxValue when the count exceeds
	/// long.MaxValue, since doubling it would then overflow. Example: _Count 10 gives 20.
	/// </summary>
	internal static ulong jqa(ulong _Count) {
		ulong num = _Count * 2uL;
		bool flag = 9223372036854775807uL >= _Count;
		ulong result;
		if (flag) {
			result = num;
		} else {
			result = ulong.MaxValue;
		}
		return result;
	}
	/// <summary>
	/// Same saturation as jqa, then the same 4096-byte split as jkb; a zero count returns null
	/// without allocating.
	/// </summary>
	internal static unsafe char* jqb(std.mj* h, ulong _Count) {
		ulong num = _Count * 2uL;
		bool flag = 9223372036854775807uL < _Count;
		if (flag) {
			num = ulong.MaxValue;
		}
		bool flag2 = num >= 4096uL;
		void* ptr;
		if (flag2) {
			ptr = Module1.jpx(num);
		} else {
			bool flag3 = num != 0uL;
			if (flag3) {
				ptr = Module1.@new(num);
			} else {
				ptr = (void*)0;
			}
		}
		return (char*)ptr;
	}
	internal static unsafe void jqd(char* _Left, char* _Right) {
		*(short*)_Left = *(short*)_Right;
	}
	internal static unsafe char* jqf(char* _Ptr) {
		return _Ptr;
	}
	/// <summary>
	/// Placement form: no memory is allocated and _Where is returned unchanged.
	/// </summary>
	internal static unsafe void* @new(ulong _Size, void* _Where) {
		return _Where;
	}
	internal static unsafe char** jqh(char** _Arg) {
		return _Arg;
	}
	internal static unsafe void jqi(std.mj* __unnamed000, char** _Ptr, char** h) {
		*(long*)_Ptr = *(long*)h;
	}
	internal static unsafe char** jqj(char** _Val) {
		return _Val;
	}
	internal static ulong jqm(ulong _Len) {
		return _Len;
	}
	internal static unsafe void jqt(std.mm._Bxty* h) {
	}
	internal static unsafe void jqu(std.mm* h) {
	}
	internal static unsafe void jqv(std.tp* h) {
	}
	internal static unsafe void jqw(std.tq* h) {
	}
	internal static unsafe void jqx(std._Container_base0* h) {
	}
	internal static unsafe void jqy(std.tq* h) {
	}
	internal static unsafe std.mm* jqz(std.tp* h) {
		return (std.mm*)h;
	}
	internal static unsafe std.mm* jra(std.tq* h) {
		return (std.mm*)h;
	}
	internal static unsafe std.mn* mll(std.tp* h) {
		return (std.mn*)h;
	}
	internal static unsafe std.mn* mlm(std.tq* h) {
		return (std.mn*)h;
	}
	internal static unsafe void jrb(std.mn* __unnamed000, sbyte** _Ptr) {
	}
	internal static unsafe sbyte** jrc(sbyte** _Val) {
		return _Val;
	}
	internal static unsafe void jrg(sbyte* _Left, sbyte* _Right) {
		*_Left = *_Right;
	}
	internal static unsafe sbyte* jrl(sbyte* _Ptr) {
		return _Ptr;
	}
	internal static unsafe std.mm* mnc(std.tp* h) {
		return (std.mm*)h;
	}
	internal static unsafe std.mm* mnd(std.tq* h) {
		return (std.mm*)h;
	}
	/// <summary>
	/// Subtracts a fixed tick offset, then splits the rest into whole days of 864000000000 ticks
	/// plus a fraction of a day. Example: offset + 1296000000000 gives 1 day with 432000000000 left
	/// over, and 432000000000 / 8.64E+11 = 0.5, so the result is 1.5. h is ignored; jry does the
	/// same on h's own value.
	/// </summary>
	internal static unsafe double jru(tsDateTime.SDateTime* h, long* value) {
		long num = *value - 599264352000000000L;
		long num2 = num / 864000000000L;
		return ((double)(num - num2 * 864000000000L) / 8.64E+11 + (double)num2);
	}
	/// <summary>
	/// Cuts the stored ticks down to whole days, then adds aTime as seconds and scales back by
	/// 10000000. Example: day 2 with aTime 3600 gives (2 * 86400 + 3600) * 10000000 ticks,
	/// replacing any earlier time of day.
	/// </summary>
	internal static unsafe tsDateTime.SDateTime* jrv(tsDateTime.SDateTime* h, int* aTime) {
		*(long*)h = ((long)((ulong)(*(long*)h / 864000000000L)) * 86400L + (long)(*aTime)) * 10000000L;
		return h;
	}
	/// <summary>
	/// Keeps the whole-day part, adds grc's result in the same unit as days * 86400, converts to
	/// milliseconds to add aMilisecond, then multiplies by 10000 so the value is back in the
	/// 864000000000-per-day tick scale used elsewhere.
	/// </summary>
	internal static unsafe tsDateTime.SDateTime* grp(tsDateTime.SDateTime* h, int aHour, int aMinute, int aSecond, int aMilisecond) {
		int num = Module1.grc(aHour, aMinute, aSecond);
		*(long*)h = (((long)((ulong)(*(long*)h / 864000000000L)) * 86400L + (long)num) * 1000L + (long)aMilisecond) * 10000L;
		return h;
	}
	internal static unsafe double jry(tsDateTime.SDateTime* h) {
		long num = *(long*)h - 599264352000000000L;
		long num2 = num / 864000000000L;
		return ((double)(num - num2 * 864000000000L) / 8.64E+11 + (double)num2);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jsa(tsDateTime.SDateTime* h, tsDateTime.SDateTime* dt) {
		return *(long*)h < *(long*)dt;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jsb(tsDateTime.SDateTime* h, tsDateTime.SDateTime* dt) {
		return *(long*)h >= *(long*)dt;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jsd(tsDateTime.SDateTime* h) {
		long num = *(long*)h;
		return (num >= 599266080000000000L && num <= 655754400000000000L) || num == 599264352000000000L;
	}
	/// <summary>
	/// Prefix form: the enum is advanced as a plain int and the same address is returned; the
	/// overload below is the postfix form, which returns the value held before the increment.
	/// </summary>
	internal static unsafe tsDateTime.ESeason* jsf(tsDateTime.ESeason* aSeason) {
		*aSeason = (tsDateTime.ESeason)(*(int*)aSeason) + 1;
		return aSeason;
	}
	internal static unsafe tsDateTime.ESeason jsf(tsDateTime.ESeason* aSeason, int __unnamed001) {
		int num = *(int*)aSeason;
		int result = num;
		*aSeason = (tsDateTime.ESeason)num + 1;
		return (tsDateTime.ESeason)result;
	}
	/// <summary>
	/// When the summer date comes first in the year, a value counts as summer from the summer date
	/// up to but not including the winter date. Otherwise it counts as winter from the winter date
	/// up to but not including the summer date, and summer outside that span. Example: summer at 10
	/// and winter at 20 put 15 in summer and 20 in winter.
	/// </summary>
	internal static unsafe tsDateTime.ESeason jsg(tsDateTime.SDateTime* aValue, tsDateTime.SDateTime* aWinterDate, tsDateTime.SDateTime* aSummerDate) {
		long num = *(long*)aSummerDate;
		long num2 = *(long*)aWinterDate;
		bool flag = num < num2;
		tsDateTime.ESeason result;
		if (flag) {
			long num3 = *(long*)aValue;
			result = (num3 >= num && num3 < num2) ? tsDateTime.ESeason.eSummer : tsDateTime.ESeason.eWinter;
		} else {
			long num3 = *(long*)aValue;
			bool flag2 = num3 >= num2 && num3 < num;
			if (flag2) {
				result = tsDateTime.ESeason.eWinter;
			} else {
				result = tsDateTime.ESeason.eSummer;
			}
		}
		return result;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jsl(tsDateTime.TimeZoneInformation* h, int aYear, tsDateTime.SDateTime* aWinterDate, tsDateTime.SDateTime* aSummerDate) {
		return Module1.jsj((tsDateTime.STZI*)h, aYear, aWinterDate, aSummerDate);
	}
	/// <summary>
	/// Returns the address of element _Pos counted from the array pointer held in h's first field;
	/// no bounds check is made, so _Pos must be inside the vector. mne is identical.
	/// </summary>
	internal static unsafe ascii_export_helper.CField** jug(std.aak* h, ulong _Pos) {
		return (ascii_export_helper.CField**)(*(long*)h) + _Pos;
	}
	internal static unsafe ascii_export_helper.CField** mne(std.aak* h, ulong _Pos) {
		return (ascii_export_helper.CField**)(*(long*)h) + _Pos;
	}
	internal static unsafe void juj(std.aak* h, ascii_export_helper.CField** _Val) {
		Module1.juk(h, _Val);
	}
	internal static unsafe void jum(std.aak* h) {
		Module1.juv(h);
	}
	internal static unsafe ascii_export_helper.CField*** juq(std.aal* h) {
		return (ascii_export_helper.CField***)h;
	}
	internal static unsafe ascii_export_helper.CField*** mng(std.aal* h) {
		return (ascii_export_helper.CField***)h;
	}
	internal static unsafe std.aam* jur(std.aal* h) {
		return (std.aam*)h;
	}
	internal static unsafe void jus(std.aal* h) {
	}
	internal static unsafe void juu(std.aak* h, ascii_export_helper.CField** A_0, ascii_export_helper.CField** A_1) {
	}
	internal static unsafe void juw(std.aak* h, ascii_export_helper.CField** _First, ascii_export_helper.CField** _Last) {
	}
	internal static unsafe std.aam* juz(std.aan* h) {
		return (std.aam*)h;
	}
	internal static unsafe std.aao* jvb(std.aal* h) {
		return (std.aao*)h;
	}
	internal static unsafe std.aao* mnk(std.aal* h) {
		return (std.aao*)h;
	}
	internal static unsafe std.aao* jvf(std.aan* h) {
		return (std.aao*)h;
	}
	internal static unsafe std.aao* mnl(std.aan* h) {
		return (std.aao*)h;
	}
}
