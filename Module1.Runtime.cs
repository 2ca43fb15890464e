/*
 * Supplies what the native module expects from the C and C++ runtimes: Cdecl imports of msvcrt
 * memory and string functions, and managed helpers that allocate and free memory and raise .NET
 * exceptions where C++ would raise its own. It also reads and writes the library string through
 * raw offsets, in its 64-bit layout (StringBase) and its 32-bit one (std.bu). A string keeps its
 * characters inline in its first 16 bytes, or keeps a malloc pointer there; its capacity field
 * decides which. Reallocate and icq grow a string into a new malloc buffer. TLSList is a
 * malloc-grown array of pointers: AddListItem extends it, and the Get functions read it with null
 * and range checks.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

// The C runtime, the C++ library pieces and the C++/CLI start-up state that the native module
// calls and that neither build holds.
internal partial class Module1
{
	/// <summary>
	/// SuppressUnmanagedCodeSecurity skips the runtime's security stack walk on each call, and the
	/// ulong length matches size_t in the 64-bit build.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe int memcmp(void* p0, void* p1, ulong p2);

	/// <summary>
	/// memcpy returns its destination p0, which lets CollectTreeNodeItems allocate and copy in one
	/// expression; the ranges must not overlap, use memmove when they can.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void* memcpy(void* p0, void* p1, ulong p2);

	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	/// <summary>
	/// strcpy copies up to and including the terminating 0 with no length limit, so callers check
	/// the size first, as ReplaceClientInNode does against its 256-byte field.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

	// _stricmp of the C runtime: Mono maps msvcrt to libc, where it is strcasecmp
	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strcasecmp")]
	internal static extern unsafe int __stricmp(sbyte* p0, sbyte* p1);

	/// <summary>
	/// malloc returns null when it fails; only AllocateBytes turns that into an exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void* malloc(ulong p0);

	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void free(void* p0);

	/// <summary>
	/// Under Cdecl the caller removes the arguments, so free runs with just the pointer and the
	/// extra size argument p1 has no effect.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free")]
	internal static extern unsafe void delete(void* p0, ulong p1);

	// operator new
	internal static unsafe void* @new(uint _Size)
	{
		// The uint size widens to ulong; a failed malloc comes back as null, not as an exception.
		return malloc(_Size);
	}

	/// <summary>
	/// Stands in for the C++ handler that ends the program on a bad parameter; here it always
	/// throws, so it never returns normally.
	/// </summary>
	internal static void _invalid_parameter_noinfo_noreturn()
	{
		throw new InvalidOperationException("invalid parameter");
	}

	/// <summary>
	/// AllocateBytes calls it when the element count times the element size would not fit in 64
	/// bits.
	/// </summary>
	internal static void ThrowBadArrayNewLength()
	{
		throw new OverflowException("bad array new length");
	}

	/// <summary>
	/// The 16-byte exception_ptr is copied bit for bit, with no reference counting.
	/// </summary>
	internal static unsafe void __ExceptionPtrCopy(std.exception_ptr* _Dest, std.exception_ptr* _Src)
	{
		*_Dest = *_Src;
	}

	/// <summary>
	/// Destroying resets the 16 bytes to zero, leaving an empty exception_ptr.
	/// </summary>
	internal static unsafe void __ExceptionPtrDestroy(std.exception_ptr* _Ptr)
	{
		*_Ptr = default(std.exception_ptr);
	}

	// the exception keeps no data of its own to release
	internal static unsafe void DestroyException(std.exception* self)
	{
	}

	/// <summary>
	/// Interlocked.Increment returns the new value, as the Win32 call does, and the addend must sit
	/// in memory that does not move, such as native memory.
	/// </summary>
	internal static unsafe int InterlockedIncrement(int* pAddend)
	{
		return Interlocked.Increment(ref *pAddend);
	}

	// iterator copy: adopt the other iterator's container
	internal static unsafe void hwx(std._Iterator_base12* target, std._Iterator_base12* _Right)
	{
		// Only the proxy pointer is copied; no other iterator bookkeeping is done.
		target->_Myproxy = _Right->_Myproxy;
	}

	/// <summary>
	/// Returns null for a zero count without allocating, and throws OverflowException or
	/// OutOfMemoryException instead of returning null on failure.
	/// </summary>
	internal static unsafe void* AllocateBytes(ulong _Count, ulong _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		if (_Count == 0UL)
		{
			return null;
		}
		// Tests for overflow by division before multiplying. With _Sz = 8 and _Count = 2^61,
		// ulong.MaxValue / 8 is 2^61 - 1, which is below the count, so it throws.
		if (ulong.MaxValue / _Sz < _Count)
		{
			ThrowBadArrayNewLength();
		}
		void* result = malloc(_Count * _Sz);
		if (result == null)
		{
			throw new OutOfMemoryException();
		}
		return result;
	}

	/// <summary>
	/// free needs only the pointer, so the count and alignment arguments do not change what is
	/// released.
	/// </summary>
	internal static unsafe void DeallocateBytes(void* _Ptr, ulong _Count, ulong _Align)
	{
		free(_Ptr);
	}

	// the string of the 64-bit build: _Bx (buffer or pointer) at 0, _Mysize at 16, _Myres at 24
	internal static unsafe ulong* GetSize(StringBase* self)
	{
		// Example: a string whose data starts at address A keeps its length as a ulong at A + 16.
		return (ulong*)((byte*)self + 16);
	}

	/// <summary>
	/// Returns the same pointer as GetSize; the const and mutable forms of the C++ accessor
	/// collapse into one here.
	/// </summary>
	internal static unsafe ulong* GetSizeMutable(StringBase* self)
	{
		return GetSize(self);
	}

	internal static unsafe ulong* GetCapacity(StringBase* self)
	{
		// Capacity counts characters, not counting the terminating 0, so 15 means the inline
		// buffer.
		return (ulong*)((byte*)self + 24);
	}

	internal static unsafe sbyte* GetProxyData(StringProxy* self)
	{
		// A capacity of 16 or more means the first 8 bytes hold a heap pointer; below that, the
		// characters sit inline from offset 0. Example: capacity 15 is inline, capacity 31 is on
		// the heap.
		return *(ulong*)((byte*)self + 24) >= 16UL ? *(sbyte**)self : (sbyte*)self;
	}

	internal static unsafe sbyte* GetProxyDataMutable(StringProxy* self)
	{
		return GetProxyData(self);
	}

	/// <summary>
	/// Builds the empty string: length 0, capacity 15 (the 16 inline bytes hold 15 characters plus
	/// the 0), and a 0 as the first character.
	/// </summary>
	internal static unsafe void ConstructStringProxy(StringProxy* self)
	{
		*(ulong*)((byte*)self + 16) = 0UL;
		*(ulong*)((byte*)self + 24) = 15UL;
		*(sbyte*)self = 0;
	}

	/// <summary>
	/// _Newsize must not exceed the capacity, because the 0 is written at index _Newsize of the
	/// data that GetStringDataMutable returns.
	/// </summary>
	internal static unsafe void SetEndOfString(StringStorage* self, ulong _Newsize)
	{
		*GetSize((StringBase*)self) = _Newsize;
		GetStringDataMutable((StringBase*)self)[_Newsize] = 0;
	}

	/// <summary>
	/// self is not read; the string's state is left as it was.
	/// </summary>
	internal static unsafe void ThrowLengthError(StringStorage* self)
	{
		throw new ArgumentException("string too long");
	}

	internal static unsafe void ThrowOutOfRange(StringStorage* self)
	{
		throw new ArgumentOutOfRangeException("_Off", "invalid string position");
	}

	// grows the buffer to hold _Newsize characters; the first _Oldsize stay
	internal static unsafe void Reallocate(StringStorage* self, ulong _Newsize, ulong _Oldsize)
	{
		// Rounds the capacity up so its low four bits are all set: _Newsize 20 gives 31, 40 gives
		// 47. One more byte is allocated for the terminating 0.
		StringBase* pBase = (StringBase*)self;
		ulong dwCapacity = _Newsize | 15UL;
		sbyte* pNew = AllocateChars(GetStringAllocatorMutable(pBase), dwCapacity + 1UL);
		// Copies _Oldsize + 1 bytes so the old terminator comes along. This must happen before the
		// old buffer is freed, because the copy reads from it.
		CopyChars(pNew, GetStringData(pBase), _Oldsize + 1UL);
		// Only a heap buffer (capacity 16 or more) is freed; an inline buffer is part of the
		// string itself.
		if (*GetCapacity(pBase) >= 16UL)
		{
			DeallocateChars(GetStringAllocatorMutable(pBase), *(sbyte**)self, *GetCapacity(pBase) + 1UL);
		}
		*(sbyte**)self = pNew;
		*GetCapacity(pBase) = dwCapacity;
	}

	// the same string in the 32-bit build (std.bu): _Mysize at 16, _Myres at 20
	internal static unsafe void icl(std.bu* @this, uint _Newsize)
	{
		*jnf((std.dd*)@this) = _Newsize;
		// Same order as SetEndOfString for the 32-bit layout: the size goes through jnf, then a 0
		// at index _Newsize of the data jnh gives.
		jnh((std.dd*)@this)[_Newsize] = 0;
	}

	internal static unsafe void icj(std.bu* @this)
	{
		// The cast only fits the 64-bit signature; the string is not read.
		ThrowLengthError((StringStorage*)@this);
	}

	internal static unsafe void icp(std.bu* @this)
	{
		ThrowOutOfRange((StringStorage*)@this);
	}

	internal static unsafe void icq(std.bu* @this, uint _Newsize, uint _Oldsize)
	{
		// The same steps as Reallocate with uint sizes, calling malloc and free directly: round
		// the capacity up to low bits 15, copy _Oldsize + 1 bytes, free the old buffer only when
		// it was on the heap, then store the new pointer and capacity through icg and icf.
		uint dwCapacity = _Newsize | 15U;
		sbyte* pNew = (sbyte*)malloc(dwCapacity + 1U);
		hws(pNew, jnh((std.dd*)@this), _Oldsize + 1U);
		if (16U <= *icf((std.dd*)@this))
		{
			free(*(sbyte**)icg((std.dd*)@this));
		}
		*(sbyte**)icg((std.dd*)@this) = pNew;
		*icf((std.dd*)@this) = dwCapacity;
	}

	/// <summary>
	/// Empty string in the 32-bit layout: length 0 at offset 16, capacity 15 at offset 20, and a 0
	/// as the first character.
	/// </summary>
	internal static unsafe void idj(std.df* @this)
	{
		*(uint*)((byte*)@this + 16) = 0U;
		*(uint*)((byte*)@this + 20) = 15U;
		*(sbyte*)@this = 0;
	}

	// the lists of the module (TLSList, and TLSStringList that holds strings in one)
	internal static unsafe uint GetListCount(TLSList* pList)
	{
		// A null list counts as empty.
		return pList != null ? pList->dwCount : 0U;
	}

	internal static unsafe void* GetListItem(TLSList* pList, uint Index)
	{
		// A null list or an index at or past dwCount gives null instead of an error.
		return pList != null && Index < pList->dwCount ? pList->ppItems[Index] : null;
	}

	internal static unsafe sbyte* GetStringListItem(TLSStringList* pStringList, uint Index)
	{
		// The cast works because the List field is the only field of TLSStringList, so it sits at
		// offset 0.
		return (sbyte*)GetListItem((TLSList*)pStringList, Index);
	}

	/// <summary>
	/// pList must not be null. The pointer is stored as given and is not copied, so whoever created
	/// the item still owns it; items keep the order they were added in.
	/// </summary>
	internal static unsafe void AddListItem(TLSList* pList, void* pItem)
	{
		if (pList->dwCount == pList->dwCapacity)
		{
			// Growth from an empty list runs 8, 16, 32, and so on, so adding items stays cheap on
			// average.
			uint dwCapacity = pList->dwCapacity == 0U ? 8U : pList->dwCapacity * 2U;
			// The new array is filled with the old pointers first and only then replaces the old
			// one, which is freed; existing entries keep their indexes.
			void** ppItems = (void**)malloc((ulong)dwCapacity * (ulong)sizeof(void*));
			if (pList->ppItems != null)
			{
				memcpy(ppItems, pList->ppItems, (ulong)pList->dwCount * (ulong)sizeof(void*));
				free(pList->ppItems);
			}
			pList->ppItems = ppItems;
			pList->dwCapacity = dwCapacity;
		}
		pList->ppItems[pList->dwCount++] = pItem;
	}

	// the native records that hold nothing of their own to release
	internal static unsafe void DestroyProgressDialog(TfrmDlgProgress* self)
	{
	}

	/// <summary>
	/// Nothing to release, as for DestroyProgressDialog.
	/// </summary>
	internal static unsafe void DestroyDragSourceBase(TLSDragSrc* self)
	{
	}

	/// <summary>
	/// Copies the whole 8-byte record from pSource, or zeroes it when pSource is null, and returns
	/// e the way a C++ constructor returns this.
	/// </summary>
	internal static unsafe TLSStore* InitStore(TLSStore* e, TLSStore* pSource)
	{
		if (pSource != null)
		{
			*e = *pSource;
		}
		else
		{
			*e = default(TLSStore);
		}
		return e;
	}

	/// <summary>
	/// Zeroes the 8-byte record and returns it.
	/// </summary>
	internal static unsafe TLSGinaAccount* InitGinaAccount(TLSGinaAccount* e)
	{
		*e = default(TLSGinaAccount);
		return e;
	}

	// the shell's ID lists live in task memory
	internal static unsafe _ITEMIDLIST* AllocateIDList(TGUIProp* self, int iSize)
	{
		// Task memory must be released with Marshal.FreeCoTaskMem or CoTaskMemFree, not with free.
		// AllocCoTaskMem throws OutOfMemoryException if it fails.
		return (_ITEMIDLIST*)Marshal.AllocCoTaskMem(iSize).ToPointer();
	}

	/// <summary>
	/// The handle is a malloc pointer carried as a 64-bit integer.
	/// </summary>
	internal static void ReleaseDesignHandle(long hDesign)
	{
		unsafe
		{
			// free with a null pointer does nothing, so a zero handle is harmless.
			free((void*)hDesign);
		}
	}

	// progress of a file search: this build shows none
	internal static void ShowSearchProgress(uint dwPos, uint dwMax, uint dwOption)
	{
	}

	// C++/CLI start-up state: this build has no native or per-process initialisers to run
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;
	/// <summary>
	/// Nothing in this file writes these fields, so they keep their defaults: the only member of
	/// each enum, 0 and false.
	/// </summary>
	internal static uint __scrt_native_dllmain_reason;
	internal static Progress hvi;
	internal static int hvk;
	internal static bool hvm;
	internal static bool hvo;
	internal static int hvq;
	internal static Progress hvr;
	internal static bool hvt;
	internal static Progress hvu;
	internal static bool hvv;

	internal static bool HasPerProcess()
	{
		// Always false.
		return false;
	}

	internal static bool HasNative()
	{
		// Always false, as HasPerProcess.
		return false;
	}
}

/// <summary>
/// not_started is the only member and has the value 0, so default(Progress) equals it.
/// </summary>
internal enum Progress
{
	not_started
}

/// <summary>
/// Only member, value 0, the same as a default-initialised field.
/// </summary>
internal enum __scrt_native_startup_state
{
	__scrt_native_startup_uninitialized
}

/// <summary>
/// Both constructors pass straight to Exception.
/// </summary>
internal class ModuleLoadException : Exception
{
	public ModuleLoadException(string message) : base(message)
	{
	}

	public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
	{
	}
}

/// <summary>
/// Carries a second exception in NestedException, beside the one in InnerException.
/// </summary>
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	public Exception NestedException;

	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
	{
		this.NestedException = nestedException;
	}
}

// runs the module's clean-up handlers when the process ends
internal class ModuleUninitializer
{
	/// <summary>
	/// Created once, when the type is first used.
	/// </summary>
	internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

	/// <summary>
	/// Each call adds one more subscription and none is removed, so a handler added twice runs
	/// twice when the process exits.
	/// </summary>
	internal void AddHandler(EventHandler handler)
	{
		AppDomain.CurrentDomain.ProcessExit += handler;
	}
}
