/*
 * Implements native helper routines as static functions over raw pointers: byte-wise GUID
 * comparison, defaults for a large configuration block, exception teardown chains, copy, move and
 * aligned-allocation helpers, COM-style data-object, format-enumerator and drop-source methods,
 * drag-source property accessors, and the grow, shrink, erase and substring-assign logic of a byte
 * string. Objects are addressed by fixed byte offsets rather than named fields, so each accessor
 * depends on the caller passing a pointer to a block with the expected layout. The string routines
 * share one layout: a 16-byte union holding either inline characters or a heap pointer, the length
 * at offset 16 and the capacity at offset 20. A capacity of 16 or more means the heap pointer is
 * in use. String memory is obtained through hwz and released through DeallocateBytes, and the data
 * objects answer most calls with fixed result codes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Compares the two 16-byte identifiers with memcmp and maps a full match to 1 and any
    /// difference to 0, so no ordering is reported. Both pointers must reference 16 readable bytes.
    /// </summary>
    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        int FIsEqualGUID;
        if (memcmp(rguid1, rguid2, 16u) == 0)
        {
            FIsEqualGUID = 1;
        }
        else
        {
            FIsEqualGUID = 0;
        }
        int result = FIsEqualGUID;
        return result;
    }

    /// <summary>
    /// Writes default values into a configuration block at fixed offsets and returns the same
    /// pointer, so it can be chained like a constructor. Offsets that are not written keep whatever
    /// the memory already held, for example bytes 1 to 35. The buffers at offsets 0, 159 and 415
    /// are emptied by zeroing only their first byte. The last two are 256 bytes apart.
    /// </summary>
    internal static unsafe TLSUserConfig* InitUserConfig(TLSUserConfig* target)
    {
        *((sbyte*)target + 1 * 0) = 0;
        *((int*)((sbyte*)target + 36)) = 0;
        *((int*)((sbyte*)target + 40)) = 256;
        *((int*)((sbyte*)target + 44)) = 0;
        *((int*)((sbyte*)target + 48)) = 20;
        *((sbyte*)target + 52) = 1;
        *((int*)((sbyte*)target + 56)) = 20;
        *((sbyte*)target + 60) = 1;
        *((sbyte*)target + 61) = 0;
        *((int*)((sbyte*)target + 64)) = 0;
        *((int*)((sbyte*)target + 68)) = 0;
        *((int*)((sbyte*)target + 72)) = 7;
        *((int*)((sbyte*)target + 76)) = 1;
        *((int*)((sbyte*)target + 80)) = 1;
        *((int*)((sbyte*)target + 84)) = 30;
        *((int*)((sbyte*)target + 88)) = 10;
        *((int*)((sbyte*)target + 92)) = 1;
        *((sbyte*)target + 120) = 1;
        *((sbyte*)target + 121) = 1;
        *((sbyte*)target + 122) = 0;
        *((sbyte*)target + 123) = 1;
        *((sbyte*)target + 124) = 1;
        *((sbyte*)target + 125) = 1;
        *((sbyte*)target + 127) = 0;
        *((sbyte*)target + 128) = 1;
        *((sbyte*)target + 126) = 1;
        *((sbyte*)target + 129) = 1;
        *((sbyte*)target + 130) = 1;
        *((sbyte*)target + 131) = 1;
        *((sbyte*)target + 132) = 1;
        *((sbyte*)target + 133) = 0;
        *((sbyte*)target + 134) = 0;
        *((sbyte*)target + 135) = 1;
        *((sbyte*)target + 136) = 1;
        *((sbyte*)target + 143) = 0;
        *((sbyte*)target + 141) = 0;
        *((sbyte*)target + 142) = 0;
        *((sbyte*)target + 144) = 1;
        *((sbyte*)target + 145) = 1;
        *((sbyte*)target + 146) = 1;
        *((sbyte*)target + 147) = 1;
        *((int*)((sbyte*)target + 148)) = 1;
        *((sbyte*)target + 137) = 1;
        *((sbyte*)target + 138) = 1;
        *((sbyte*)target + 139) = 1;
        *((sbyte*)target + 140) = 1;
        *((sbyte*)target + 152) = 1;
        *((sbyte*)target + 153) = 1;
        *((sbyte*)target + 154) = 1;
        *((sbyte*)target + 96) = 1;
        *((sbyte*)target + 97) = 1;
        *((sbyte*)target + 98) = 1;
        *((sbyte*)target + 99) = 1;
        *((sbyte*)target + 100) = 1;
        *((sbyte*)target + 101) = 1;
        *((sbyte*)target + 102) = 0;
        *((sbyte*)target + 103) = 1;
        *((sbyte*)target + 104) = 1;
        *((sbyte*)target + 105) = 1;
        *((sbyte*)target + 106) = 1;
        *((sbyte*)target + 107) = 1;
        *((sbyte*)target + 108) = 1;
        *((sbyte*)target + 109) = 1;
        *((sbyte*)target + 110) = 1;
        *((sbyte*)target + 111) = 1;
        *((sbyte*)target + 112) = 1;
        *((sbyte*)target + 113) = 0;
        *((sbyte*)target + 114) = 0;
        *((sbyte*)target + 115) = 1;
        *((sbyte*)target + 116) = 1;
        *((sbyte*)target + 117) = 0;
        *((sbyte*)target + 155) = 0;
        *((sbyte*)target + 156) = 1;
        *((sbyte*)target + 157) = 1;
        *((sbyte*)target + 158) = 1;
        *((sbyte*)((sbyte*)target + 159) + 1 * 0) = 0;
        *((sbyte*)((sbyte*)target + 415) + 1 * 0) = 0;
        *((int*)((sbyte*)target + 672)) = 0;
        *((sbyte*)target + 676) = 0;
        *((sbyte*)target + 677) = 1;
        *((sbyte*)target + 678) = 1;
        *((sbyte*)target + 679) = 1;
        *((sbyte*)target + 680) = 1;
        *((sbyte*)target + 681) = 1;
        *((sbyte*)target + 682) = 1;
        *((sbyte*)target + 683) = 1;
        *((sbyte*)target + 684) = 1;
        *((sbyte*)target + 685) = 0;
        *((sbyte*)target + 686) = 1;
        *((sbyte*)target + 687) = 0;
        *((sbyte*)target + 688) = 1;
        *((sbyte*)target + 689) = 1;
        *((sbyte*)target + 690) = 1;
        *((sbyte*)target + 691) = 1;
        *((sbyte*)target + 692) = 1;
        *((sbyte*)target + 693) = 1;
        *((sbyte*)target + 694) = 1;
        *((sbyte*)target + 695) = 1;
        *((sbyte*)target + 697) = 1;
        *((sbyte*)target + 696) = 1;
        *((sbyte*)target + 698) = 1;
        *((sbyte*)target + 699) = 1;
        *((sbyte*)target + 700) = 1;
        *((sbyte*)target + 701) = 1;
        *((sbyte*)target + 702) = 1;
        *((sbyte*)target + 703) = 1;
        *((sbyte*)target + 704) = 1;
        *((sbyte*)target + 705) = 1;
        *((sbyte*)target + 706) = 1;
        *((sbyte*)target + 707) = 1;
        *((sbyte*)target + 708) = 0;
        *((sbyte*)target + 709) = 1;
        *((sbyte*)target + 710) = 1;
        *((sbyte*)target + 711) = 1;
        *((sbyte*)target + 712) = 1;
        *((sbyte*)target + 713) = 1;
        *((sbyte*)target + 714) = 1;
        *((sbyte*)target + 715) = 1;
        *((sbyte*)target + 716) = 1;
        *((sbyte*)target + 717) = 0;
        *((sbyte*)target + 718) = 1;
        *((sbyte*)target + 719) = 0;
        *((sbyte*)target + 720) = 1;
        *((sbyte*)target + 721) = 1;
        *((sbyte*)target + 722) = 1;
        *((sbyte*)target + 723) = 0;
        *((sbyte*)target + 724) = 0;
        *((sbyte*)target + 725) = 1;
        *((sbyte*)target + 726) = 1;
        *((sbyte*)target + 727) = 1;
        *((sbyte*)target + 728) = 1;
        *((sbyte*)target + 729) = 1;
        *((sbyte*)target + 730) = 1;
        *((sbyte*)target + 731) = 0;

        // The caller's pointer comes back unchanged, and nothing is allocated here.
        return target;
    }

    /// <summary>
    /// Releases the exception reference held in target through __ExceptionPtrDestroy.
    /// </summary>
    internal static unsafe void hwq(std.exception_ptr* target)
    {
        __ExceptionPtrDestroy((std.exception_ptr*)target);
    }

    /// <summary>
    /// Assignment: copies _Rhs's exception reference into target through __ExceptionPtrCopy and
    /// returns target for chaining.
    /// </summary>
    [SpecialName()]
    internal static unsafe std.exception_ptr* hwr(std.exception_ptr* target, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((std.exception_ptr*)target, (std.exception_ptr*)_Rhs);

        return target;
    }

    /// <summary>
    /// Placement form of allocation: _Size is ignored and _Where is returned, so the object is
    /// built in memory the caller already owns.
    /// </summary>
    internal static unsafe void* @new(uint _Size, void* _Where)
    {
        void* @new = _Where;
        return @new;
    }

    /// <summary>
    /// Copies _Count bytes from _First2 to _First1 and returns the destination. For a count of 0,
    /// memcpy is skipped and _First1 is returned as is. The regions must not overlap; hwt covers
    /// the overlapping case.
    /// </summary>
    internal static unsafe sbyte* hws(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        sbyte* MemCopy;
        
        if (_Count == 0u)
        {
            MemCopy = (sbyte*)_First1;
        }
        else
        {
            MemCopy = (sbyte*)memcpy(_First1, _First2, _Count);
        }
        sbyte* result = MemCopy;
        return result;
    }

    /// <summary>
    /// Same contract as hws but uses memmove, so source and destination may overlap. icn relies on
    /// this when it shifts a string's tail left within its own buffer.
    /// </summary>
    internal static unsafe sbyte* hwt(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        sbyte* MemMove;
        
        if (_Count == 0u)
        {
            MemMove = (sbyte*)_First1;
        }
        else
        {
            MemMove = (sbyte*)memmove(_First1, _First2, _Count);
        }
        sbyte* result = MemMove;
        return result;
    }

    /// <summary>
    /// Assigns the single byte at _Right to _Left.
    /// </summary>
    internal static unsafe void hwu(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Copy constructor for a container base. The new object starts with a null proxy pointer and
    /// ignores A_0, so it never shares the source's proxy.
    /// </summary>
    [SpecialName()]
    internal static unsafe std._Container_base12* hwv(std._Container_base12* target, std._Container_base12* A_0)
    {
        *(int*)target = 0;

        return target;
    }

    /// <summary>
    /// Iterator-base copy: both the proxy word and the following word are cleared before delegating
    /// to hwx with _Right, so hwx never sees stale memory in target.
    /// </summary>
    [SpecialName()]
    internal static unsafe std._Iterator_base12* hww(std._Iterator_base12* target, std._Iterator_base12* _Right)
    {
        *(int*)target = 0;
        *((int*)((sbyte*)target + 4)) = 0;
        hwx((std._Iterator_base12*)target, (std._Iterator_base12*)_Right);

        return target;
    }

    /// <summary>
    /// Points the iterator at the container proxy stored in the parent's first word. A null parent
    /// leaves the iterator unchanged.
    /// </summary>
    internal static unsafe void hwy(std._Iterator_base12* @this, std._Container_base12* _Parent)
    {
        if (_Parent == null)
        {
        }
        else
        {
            std._Container_proxy* _Cont = *(std._Container_proxy**)_Parent;
            *(std._Container_proxy**)@this = _Cont;
        }
    }

    internal static unsafe void* hwz(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        void* Allocate = null;
        uint _Bytes;
        void* Unaligned_block;
        void* result;
        if (_Count == 0u)
        {
            result = Allocate;
            return result;
        }

        // Rejects products that would not fit in 32 bits. For example, with _Sz 8 and _Count
        // 0x20000000, MaxValue / 8 = 0x1FFFFFFF is less than _Count.
        if (uint.MaxValue / _Sz < _Count)
        {
            ThrowBadArrayNewLength();
        }

        _Bytes = _Count * _Sz;
        uint _Adjusted;
        if (_Try_aligned_allocation && 4096u <= _Bytes)
        {
            // The 35 extra bytes cover up to 31 bytes of alignment slack plus the 4-byte slot that
            // holds the original pointer just below the aligned block.
            _Adjusted = _Bytes + 35u;
            // Wrap-around check: if adding 35 overflowed, the sum is no larger than _Bytes.
            if (_Adjusted <= _Bytes)
            {
                ThrowBadArrayNewLength();
            }

            Unaligned_block = @new(_Adjusted);
            if (Unaligned_block == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }

            // Adding 35 and clearing the low five bits gives a 32-byte-aligned address at least 4
            // bytes past the block start. For example, 0x1004 + 35 = 0x1027, which masks to
            // 0x1020, and the original pointer is saved at 0x101C. That saved word is the only
            // link from the aligned address back to the real block.
            Allocate = (void*)(((uint)Unaligned_block + 35u) & 4294967264u);
            *((int*)Allocate - 1) = (int)Unaligned_block;
        }
        else
        {
            Allocate = @new(_Bytes);
            if (Allocate == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }
        }

        result = Allocate;
        return result;
    }

    /// <summary>
    /// Copy constructor for a type with nothing to copy; target is returned as is.
    /// </summary>
    [SpecialName()]
    internal static unsafe std.bt* hxb(std.bt* target, std.bt* A_0)
    {
        return target;
    }

    /// <summary>
    /// runtime_error teardown is handed to the shared DestroyException.
    /// </summary>
    internal static unsafe void hxd(std.runtime_error* @this)
    {
        DestroyException((std.exception*)@this);
    }

    /// <summary>
    /// bad_cast uses the same shared exception teardown.
    /// </summary>
    internal static unsafe void hxf(std.bad_cast* @this)
    {
        DestroyException((std.exception*)@this);
    }

    /// <summary>
    /// The exception destructors chain downward by casting: ios_base failure goes to system_error,
    /// then _System_error, then runtime_error, then DestroyException. None of these levels cleans
    /// up state of its own.
    /// </summary>
    internal static unsafe void hxj(std._System_error* @this)
    {
        hxd((std.runtime_error*)@this);
    }

    internal static unsafe void hxl(std.system_error* @this)
    {
        hxj((std._System_error*)@this);
    }

    internal static unsafe void hxn(std.ios_base.failure* @this)
    {
        hxl((std.system_error*)@this);
    }

    /// <summary>
    /// Copies the two 32-bit words of an SBlock from roBlock into target and returns target.
    /// </summary>
    [SpecialName()]
    internal static unsafe SBlock* CopySBlock(SBlock* target, SBlock* roBlock)
    {
        *((int*)target + 0) = *((int*)roBlock + 0);
        *((int*)((sbyte*)target + 4)) = *((int*)((sbyte*)roBlock + 4));
        return target;
    }

    /// <summary>
    /// Destroys the progress dialog, then frees its 760-byte storage only when bit 0 of A_0 is set,
    /// so one routine serves both in-place destruction and delete. The returned address is the
    /// original one, even when it has just been freed.
    /// </summary>
    internal static unsafe void* hyn(TfrmDlgProgress* @this, uint A_0)
    {
        DestroyProgressDialog((TfrmDlgProgress*)@this);
        if ((A_0 & 1u) != 0u)
        {
            delete(@this, 760u);
        }
        void* OldAddress = (void*)@this;
        return OldAddress;
    }

    /// <summary>
    /// Sets the first byte to 1 and empties the text buffers at offsets 1 and 512 by zeroing their
    /// first bytes. The rest of the item is left as found.
    /// </summary>
    internal static unsafe PLSDragItem* InitDragItem(PLSDragItem* target)
    {
        *((sbyte*)target + 0 * 0) = 1;
        *((sbyte*)((sbyte*)target + 1) + 1 * 0) = 0;
        *((sbyte*)((sbyte*)target + 512) + 1 * 0) = (sbyte)0;
        return target;
    }

    /// <summary>
    /// Reads the item list pointer at offset 748 and fetches entry Index through GetListItem. Index
    /// is passed on without a check here.
    /// </summary>
    internal static unsafe PLSDragItem* DragSourceGetItem(TLSDragSrc* @this, uint Index)
    {
        PLSDragItem* GetItem = (PLSDragItem*)GetListItem((TLSList*)(*(int*)((sbyte*)@this + 748)), Index);
        return GetItem;
    }

    /// <summary>
    /// Passes the interface pointer through hyx, which only returns its argument, so no reference
    /// count changes.
    /// </summary>
    internal static unsafe IDataObject* hyw(IDataObject* @this)
    {
        hyx((IUnknown*)@this);
        return @this;
    }

    internal static unsafe IUnknown* hyx(IUnknown* @this)
    {
        return @this;
    }

    /// <summary>
    /// Increments the reference count at offset 4 and returns the new value; for example, a count
    /// of 1 becomes 2.
    /// </summary>
    internal static unsafe uint FileDataObjectAddRef(TLSFileDataObject* @this)
    {
        *((int*)@this + 1) = *((int*)@this + 1) + 1;

        uint AddRef = (uint)(*((int*)@this + 1));
        return AddRef;
    }

    /// <summary>
    /// GetData always returns the same negative failure result and never writes pmedium.
    /// </summary>
    internal static unsafe int FileDataObjectGetData(TLSFileDataObject* @this, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium)
    {
        int GetData = -2147467263;
        return GetData;
    }

    /// <summary>
    /// Accepts only format code 15 delivered on a medium whose bit 0 is set in the tymed field at
    /// offset 16. A wrong format and a wrong medium yield two different failure codes, and a match
    /// yields 0.
    /// </summary>
    internal static unsafe int FileDataObjectQueryGetData(TLSFileDataObject* @this, tagFORMATETC* pformatetc)
    {
        int FormatHandled;

        if (*(ushort*)pformatetc != 15)
        {
            FormatHandled = -2147221404;
        }
        else if ((*((int*)((sbyte*)pformatetc + 16)) & 1) == 0)
        {
            FormatHandled = -2147221399;
        }
        else
        {
            FormatHandled = 0;
        }

        int result = FormatHandled;
        return result;
    }

    /// <summary>
    /// Like hzg, hzi, hzj and hzk below, this returns the same fixed failure value regardless of
    /// its arguments, so no output parameter is ever written.
    /// </summary>
    internal static unsafe int hzf(TLSFileDataObject* @this, tagFORMATETC* pformatectIn, tagFORMATETC* pformatetcOut)
    {
        int GetCanonicalFormatEtc = -2147467263;
        return GetCanonicalFormatEtc;
    }

    internal static unsafe int hzg(TLSFileDataObject* @this, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium, int fRelease)
    {
        int SetData = -2147467263;
        return SetData;
    }

    internal static unsafe int hzi(TLSFileDataObject* @this, tagFORMATETC* pformatetc, uint advf, IAdviseSink* pAdvSink, uint* pdwConnection)
    {
        int DataAdvise = -2147467263;
        return DataAdvise;
    }

    internal static unsafe int hzj(TLSFileDataObject* @this, uint dwConnection)
    {
        int DataUnadvise = -2147467263;
        return DataUnadvise;
    }

    internal static unsafe int hzk(TLSFileDataObject* @this, IEnumSTATDATA** ppenumAdvise)
    {
        int EnumDataAdvise = -2147467263;
        return EnumDataAdvise;
    }

    /// <summary>
    /// Identity pass through hyx, as for the data-object interface.
    /// </summary>
    internal static unsafe IEnumFORMATETC* hzm(IEnumFORMATETC* @this)
    {
        hyx((IUnknown*)@this);
        return @this;
    }

    /// <summary>
    /// Increments the enumerator's count at offset 4 and returns the count after the increment.
    /// </summary>
    internal static unsafe uint EnumAddRef(TLSEnum* @this)
    {
        *((int*)@this + 1) = *((int*)@this + 1) + 1;

        uint AddRef = (uint)(*((int*)@this + 1));
        return AddRef;
    }

    /// <summary>
    /// Hands out at most one FORMATETC. rgelt[0] is filled only when the position at offset 8 is 0
    /// and celt is above 0. It gets the format code kept at offset 12, a null target device, aspect
    /// 1, index -1 and medium 1, and the position is advanced. The result is 0 only when exactly
    /// one element was requested and delivered. Asking for 3 still fills one entry but returns 1. A
    /// null rgelt is rejected before anything else is read.
    /// </summary>
    internal static unsafe int EnumNext(TLSEnum* @this, uint celt, tagFORMATETC* rgelt, uint* pceltFetched)
    {
        int Next;
        int result = 1;
        if (rgelt == null)
        {
            Next = -2147024809;
        }
        else
        {
            if (*(uint*)((sbyte*)@this + 8) == 0u && 0u < celt)
            {
                *((int*)@this + 2) = *((int*)@this + 2) + 1;
                *(ushort*)rgelt = *((ushort*)@this + 6);
                *((int*)rgelt + 1) = 0;
                *((int*)rgelt + 2) = 1;
                *((int*)rgelt + 3) = -1;
                *((int*)rgelt + 4) = 1;
                // pceltFetched is optional and is written only when the caller supplies it.
                if (pceltFetched != null)
                {
                    *(int*)pceltFetched = 1;
                }

                if (celt == 1u)
                {
                    result = 0;
                }
            }
            else if (pceltFetched != null)
            {
                *(int*)pceltFetched = 0;
            }

            Next = result;
        }

        return Next;
    }

    /// <summary>
    /// Adds celt to the position at offset 8 and returns 1 once the position exceeds 1, otherwise
    /// 0. From 0, Skip(1) gives position 1 and result 0, while Skip(2) gives position 2 and result
    /// 1. The position is not capped, so Next yields nothing until Reset.
    /// </summary>
    internal static unsafe int EnumSkip(TLSEnum* @this, uint celt)
    {
        *((int*)((sbyte*)@this + 8)) = *((int*)((sbyte*)@this + 8)) + (int)celt;
        bool Skip = (uint)(*(int*)((sbyte*)@this + 8)) > 1u;
        
        int Skip2;
        if (Skip)
        {
            Skip2 = 1;
        }
        else
        {
            Skip2 = 0;
        }

        int result = Skip2;
        return result;
    }

    /// <summary>
    /// Rewinds the position to 0, so the single entry can be produced again.
    /// </summary>
    internal static unsafe int EnumReset(TLSEnum* @this)
    {
        *((int*)@this + 2) = 0;

        int Reset = 0;
        return Reset;
    }

    internal static unsafe IDropSource* hzv(IDropSource* @this)
    {
        hyx((IUnknown*)@this);
        return @this;
    }

    /// <summary>
    /// Increments the count at offset 4 atomically through InterlockedIncrement and returns the
    /// value after the increment.
    /// </summary>
    internal static unsafe uint DropSourceAddRef(TLSDropSource* @this)
    {
        uint AddRef = (uint)InterlockedIncrement((int*)((sbyte*)@this + 4));
        return AddRef;
    }

    /// <summary>
    /// Records the offered effect at offset 8 and returns a fixed nonnegative, and therefore
    /// success, code.
    /// </summary>
    internal static unsafe int DropSourceGiveFeedback(TLSDropSource* @this, uint dwEffect)
    {
        *((int*)((sbyte*)@this + 8)) = (int)dwEffect;

        int GiveFeedback = 262402;
        return GiveFeedback;
    }

    /// <summary>
    /// Registers the handle at offset 776 for dropped files only when it is nonzero. The result is
    /// true either way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DragSourceInit(TLSDragSrc* @this)
    {
        bool DragSourceInit;
        bool result = true;
        if (*(int*)((sbyte*)@this + 776) != 0)
        {
            DragAcceptFiles(*(int*)((sbyte*)@this + 776), 1);
        }

        DragSourceInit = result;
        return DragSourceInit;
    }

    /// <summary>
    /// Calls DragAcceptFiles with a zero flag for the handle at offset 776 without testing it, and
    /// returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DragSourceDone(TLSDragSrc* @this)
    {
        bool DragSourceDone;
        bool result = true;
        DragAcceptFiles(*(int*)((sbyte*)@this + 776), 0);
        DragSourceDone = result;
        return DragSourceDone;
    }

    /// <summary>
    /// Only the base drag-source teardown runs here.
    /// </summary>
    internal static unsafe void iai(TLSDragSrc* @this)
    {
        DestroyDragSourceBase((TLSDragSrc*)@this);
    }

    /// <summary>
    /// Item count of the list at offset 748, the same list that DragSourceGetItem indexes.
    /// </summary>
    internal static unsafe int DragSourceCount(TLSDragSrc* @this)
    {
        int Count = (int)GetListCount((TLSList*)(*(int*)((sbyte*)@this + 748)));
        return Count;
    }

    /// <summary>
    /// The drop effect is kept as an int at offset 1524, the slot the setter below writes.
    /// </summary>
    internal static unsafe TLSDropEffect DragSourceGetDropEffect(TLSDragSrc* @this)
    {
        TLSDropEffect DropEffect = (TLSDropEffect)(*(int*)((sbyte*)@this + 1524));
        return DropEffect;
    }

    internal static unsafe void DragSourceSetDropEffect(TLSDragSrc* @this, TLSDropEffect LSDropEffect)
    {
        *((int*)((sbyte*)@this + 1524)) = (int)LSDropEffect;
    }

    /// <summary>
    /// The verify-files flag is the byte at offset 1520, and any nonzero byte reads as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DragSourceGetVerifyFiles(TLSDragSrc* @this)
    {
        bool VerifyFiles = *((sbyte*)((sbyte*)@this + 1520)) != 0;
        return VerifyFiles;
    }

    internal static unsafe void DragSourceSetVerifyFiles(TLSDragSrc* @this, [MarshalAs(UnmanagedType.U1)] bool bVerifyFiles)
    {
        *(bool*)((sbyte*)@this + 1520) = bVerifyFiles;
    }

    /// <summary>
    /// Returns the list pointer at offset 748, shared with DragSourceCount and DragSourceGetItem.
    /// </summary>
    internal static unsafe TLSList* DragSourceGetList(TLSDragSrc* @this)
    {
        TLSList* GetList = *(TLSList**)((sbyte*)@this + 748);
        return GetList;
    }

    /// <summary>
    /// String list pointer stored at offset 752.
    /// </summary>
    internal static unsafe TLSStringList* DragSourceGetStringList(TLSDragSrc* @this)
    {
        TLSStringList* GetStringList = *(TLSStringList**)((sbyte*)@this + 752);
        return GetStringList;
    }

    /// <summary>
    /// The drag-ready byte at 756 and the file-ready byte at 757 are independent flags. Each setter
    /// writes only its own byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DragSourceIsDragReady(TLSDragSrc* @this)
    {
        bool IsDragReady = *((sbyte*)((sbyte*)@this + 756)) != 0;
        return IsDragReady;
    }

    internal static unsafe void DragSourceSetDragReady(TLSDragSrc* @this, [MarshalAs(UnmanagedType.U1)] bool bDragReady)
    {
        *(bool*)((sbyte*)@this + 756) = bDragReady;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DragSourceIsFileReady(TLSDragSrc* @this)
    {
        bool IsFileReady = *((sbyte*)((sbyte*)@this + 757)) != 0;
        return IsFileReady;
    }

    internal static unsafe void DragSourceSetFileReady(TLSDragSrc* @this, [MarshalAs(UnmanagedType.U1)] bool bFileReady)
    {
        *(bool*)((sbyte*)@this + 757) = bFileReady;
    }

    /// <summary>
    /// Same atomic reference increment at offset 4 as the drop source.
    /// </summary>
    internal static unsafe uint TextDataObjectAddRef(TLSTextDataObject* @this)
    {
        uint AddRef = (uint)InterlockedIncrement((int*)((sbyte*)@this + 4));
        return AddRef;
    }

    /// <summary>
    /// Always reports failure and never writes pmedium.
    /// </summary>
    internal static unsafe int TextDataObjectGetData(TLSTextDataObject* @this, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium)
    {
        int GetData = -2147467263;
        return GetData;
    }

    /// <summary>
    /// Checks in order: a null pformatetc, a format code other than 13 or 1, and a tymed at offset
    /// 16 without bit 0, each with its own negative code. Otherwise the result is 0. For example,
    /// format 1 with tymed 4 fails only the medium check.
    /// </summary>
    internal static unsafe int TextDataObjectQueryGetData(TLSTextDataObject* @this, tagFORMATETC* pformatetc)
    {
        int FormatHandled;
        int QueryGetData;

        if (pformatetc == null)
        {
            QueryGetData = -2147024809;
        }
        else
        {
            ushort cbFormat = *((ushort*)pformatetc + 0);
            if (cbFormat != 13 && cbFormat != 1)
            {
                FormatHandled = -2147221404;
            }
            else if ((*((int*)((sbyte*)pformatetc + 16)) & 1) == 0)
            {
                FormatHandled = -2147221399;
            }
            else
            {
                FormatHandled = 0;
            }

            QueryGetData = FormatHandled;
        }

        return QueryGetData;
    }

    /// <summary>
    /// Like ibk, ibm, ibn and ibo below, this returns the same fixed failure value and writes
    /// nothing.
    /// </summary>
    internal static unsafe int ibj(TLSTextDataObject* @this, tagFORMATETC* pformatectIn, tagFORMATETC* pformatetcOut)
    {
        int GetCanonicalFormatEtc = -2147467263;
        return GetCanonicalFormatEtc;
    }

    internal static unsafe int ibk(TLSTextDataObject* @this, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium, int fRelease)
    {
        int SetData = -2147467263;
        return SetData;
    }

    internal static unsafe int ibm(TLSTextDataObject* @this, tagFORMATETC* pformatetc, uint advf, IAdviseSink* pAdvSink, uint* pdwConnection)
    {
        int DataAdvise = -2147467263;
        return DataAdvise;
    }

    internal static unsafe int ibn(TLSTextDataObject* @this, uint dwConnection)
    {
        int DataUnadvise = -2147467263;
        return DataUnadvise;
    }

    internal static unsafe int ibo(TLSTextDataObject* @this, IEnumSTATDATA** ppenumAdvise)
    {
        int EnumDataAdvise = -2147467263;
        return EnumDataAdvise;
    }

    /// <summary>
    /// String teardown cascades through ibs and ibt to ibu, whose body is empty, so no memory is
    /// freed along this path.
    /// </summary>
    internal static unsafe void ibr(std.dd* target)
    {
        ibs((std.de*)target);
    }

    internal static unsafe void ibs(std.de* target)
    {
        ibt((std.df*)target);
    }

    internal static unsafe void ibt(std.df* target)
    {
        ibu((std.df._Bxty*)target);
    }

    internal static unsafe void ibu(std.df._Bxty* target)
    {
    }

    /// <summary>
    /// Address of the length word at offset 16 of the string's value.
    /// </summary>
    internal static unsafe uint* ibw(std.dd* target)
    {
        uint* _Bx = (uint*)((sbyte*)ich((std.dd*)target) + 16);
        return _Bx;
    }

    /// <summary>
    /// The allocator is the object's own address, reached through icb.
    /// </summary>
    internal static unsafe std.dg* ibx(std.dd* target)
    {
        std.dg* _Getal = icb((std.de*)target);
        return _Getal;
    }

    internal static unsafe std.dg* jng(std.dd* target)
    {
        std.dg* _Getal = jni((std.de*)target);
        return _Getal;
    }

    /// <summary>
    /// Current character pointer: icc chooses the heap pointer when capacity is 16 or more,
    /// otherwise the inline buffer. jnh does the same through jnk and jnj.
    /// </summary>
    internal static unsafe sbyte* iby(std.dd* target)
    {
        sbyte* _Ptr = icc((std.df*)ich((std.dd*)target));
        return _Ptr;
    }

    internal static unsafe sbyte* jnh(std.dd* target)
    {
        sbyte* _Ptr = jnj((std.df*)jnk((std.dd*)target));
        return _Ptr;
    }

    /// <summary>
    /// Returns a string to the 16-byte inline buffer. In every case the capacity ends at 15 and the
    /// length at _Newsize through icl, so _Newsize must be at most 15.
    /// </summary>
    internal static unsafe void ibz(std.bu* @this, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize)
    {
        sbyte* _Ptr;
        if (!_Built)
        {
        }
        else if (16u <= *(uint*)icf((std.dd*)@this))
        {
            // The pointer is saved before copying because the copy overwrites the very union that
            // holds it.
            _Ptr = *(sbyte**)icg((std.dd*)@this);
            idf((std.dg*)jng((std.dd*)@this), ide((sbyte**)icg((std.dd*)@this)));
            if (0u < _Newsize)
            {
                // Only the first _Newsize bytes survive the move inline.
                hws((sbyte*)icg((std.dd*)@this), idg((sbyte*)_Ptr), _Newsize);
            }
            // Releases capacity plus one byte, counting the terminator slot.
            ice((std.dg*)jng((std.dd*)@this), (sbyte*)_Ptr, *(uint*)icf((std.dd*)@this) + 1);
        }

        *(uint*)icf((std.dd*)@this) = 15u;
        icl((std.bu*)@this, _Newsize);
    }

    /// <summary>
    /// Assigns to target the part of _Right that starts at _Roff and is at most _Count bytes long.
    /// _Roff is range-checked, and _Count is clamped to what remains; for example, length 10, _Roff
    /// 7 and _Count 5 gives 3.
    /// </summary>
    internal static unsafe std.bu* ica(std.bu* target, std.bu* _Right, uint _Roff, uint _Count)
    {
        ici((std.bu*)_Right, _Roff);
        _Count = icm((std.bu*)_Right, _Roff, _Count);

        // Self-assignment trims in place. It first erases everything after _Roff + _Count, then
        // erases the first _Roff bytes, which shifts the kept range to the front. Erasing the
        // front first would move the bound of the tail.
        if (target == _Right)
        {
            icn((std.bu*)target, _Roff + _Count);
            icn((std.bu*)target, 0u, _Roff);
        }
        else if (ick((std.bu*)target, _Count, false))
        {
            // ick returned true, so room for a nonzero _Count exists. For 0, ick has already set
            // the length to 0.
            hws((sbyte*)jnh((std.dd*)target), (sbyte*)iby((std.dd*)_Right) + _Roff, _Count);
            icl((std.bu*)target, _Count);
        }

        std.bu* result = target;
        return result;
    }

    internal static unsafe std.dg* icb(std.de* @this)
    {
        std.dg* _Getal = (std.dg*)@this;
        return _Getal;
    }

    internal static unsafe std.dg* jni(std.de* @this)
    {
        std.dg* _Getal = (std.dg*)@this;
        return _Getal;
    }

    internal static unsafe sbyte* icc(std.df* @this)
    {
        sbyte* ptr;
        if (16u <= *(uint*)((sbyte*)@this + 20))
        {
            ptr = idg(*(sbyte**)((uint*)@this + 0));
        }
        else
        {
            ptr = (sbyte*)@this;
        }

        sbyte* result = ptr;
        return result;
    }

    internal static unsafe sbyte* jnj(std.df* @this)
    {
        sbyte* ptr;
        if (16u <= *(uint*)((sbyte*)@this + 20))
        {
            ptr = idg(*(sbyte**)((uint*)@this + 0));
        }
        else
        {
            ptr = (sbyte*)@this;
        }

        sbyte* result = ptr;
        return result;
    }

    /// <summary>
    /// Allocator copy: nothing is copied, and target is returned.
    /// </summary>
    internal static unsafe std.dq* icd(std.dq* target, std.dq* _Al)
    {
        icu((std.dq*)target, (std.dq*)_Al);
        return target;
    }

    /// <summary>
    /// Frees _Count bytes at _Ptr through ict and DeallocateBytes.
    /// </summary>
    internal static unsafe void ice(std.dg* @this, sbyte* _Ptr, uint _Count)
    {
        ict((std.dq*)@this, (sbyte*)_Ptr, _Count);
    }

    /// <summary>
    /// Capacity word at offset 20. jnf below returns the length at offset 16 from the same base.
    /// </summary>
    internal static unsafe uint* icf(std.dd* @this)
    {
        uint* _Bx = (uint*)((sbyte*)jnk((std.dd*)@this) + 20);
        return _Bx;
    }

    internal static unsafe uint* jnf(std.dd* @this)
    {
        uint* _Bx = (uint*)((sbyte*)jnk((std.dd*)@this) + 16);
        return _Bx;
    }

    /// <summary>
    /// Start of the union, holding either the heap pointer or the inline characters depending on
    /// capacity.
    /// </summary>
    internal static unsafe std.df._Bxty* icg(std.dd* @this)
    {
        std.df._Bxty* _Bx = (std.df._Bxty*)jnk((std.dd*)@this);
        return _Bx;
    }

    internal static unsafe std.df* ich(std.dd* @this)
    {
        std.df* _Myval2 = ico((std.de*)@this);
        return _Myval2;
    }

    internal static unsafe std.df* jnk(std.dd* @this)
    {
        std.df* _Myval2 = jnl((std.de*)@this);
        return _Myval2;
    }

    /// <summary>
    /// Offset range check: an offset equal to the length passes, and only one beyond it triggers
    /// icp.
    /// </summary>
    internal static unsafe void ici(std.bu* @this, uint _Off)
    {
        if (*(uint*)ibw((std.dd*)@this) < _Off)
        {
            icp((std.bu*)@this);
        }
    }

    /// <summary>
    /// Ensures room for _Newsize bytes and returns whether _Newsize is nonzero. A request above
    /// icr's limit goes to icj first. A request above capacity grows through icq, which receives
    /// the current length. With _Trim set, a request under 16 moves the string inline and keeps
    /// min(_Newsize, length) bytes. Otherwise a zero request empties the string. The caller writes
    /// the content and the final length.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ick(std.bu* @this, uint _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim)
    {
        uint _Size;

        if (icr((std.bu*)@this) < _Newsize)
        {
            icj((std.bu*)@this);
        }

        if (*(uint*)icf((std.dd*)@this) < _Newsize)
        {
            icq((std.bu*)@this, _Newsize, *(uint*)jnf((std.dd*)@this));
        }
        else if (_Trim && _Newsize < 16u)
        {
            
            if (_Newsize < *(uint*)jnf((std.dd*)@this))
            {
                _Size = _Newsize;
            }
            else
            {
                _Size = *(uint*)jnf((std.dd*)@this);
            }

            ibz((std.bu*)@this, true, _Size);
        }
        else if (_Newsize == 0u)
        {
            icl((std.bu*)@this, 0u);
        }

        int ReturnTypeUnk0;
        if (0u < _Newsize)
        {
            ReturnTypeUnk0 = 1;
        }
        else
        {
            ReturnTypeUnk0 = 0;
        }

        bool result = ReturnTypeUnk0 != 0;
        return result;
    }

    /// <summary>
    /// Clamps _Size to the bytes from _Off to the end. _Off must not exceed the length, or the
    /// unsigned subtraction wraps, which is why ici runs before this.
    /// </summary>
    internal static unsafe uint icm(std.bu* @this, uint _Off, uint _Size)
    {
        uint MinSize;
        uint Size = *(uint*)ibw((std.dd*)@this) - _Off;
        
        if (_Size <= Size)
        {
            MinSize = _Size;
        }
        else
        {
            MinSize = Size;
        }

        return MinSize;
    }

    /// <summary>
    /// Erases _Count bytes at _Off. If the range reaches the end, the string is cut at _Off;
    /// otherwise the tail moves left through hwt. For example, length 10, _Off 2 and _Count 3 gives
    /// a new length of 7, with 5 bytes moved from position 5 to position 2. A zero count that stops
    /// short of the end changes nothing.
    /// </summary>
    internal static unsafe std.bu* icn(std.bu* @this, uint _Off, uint _Count)
    {
        std.bu* result;
        uint _Newsize;
        ici((std.bu*)@this, _Off);

        if (*(uint*)jnf((std.dd*)@this) - _Off <= _Count)
        {
            icl((std.bu*)@this, _Off);
        }
        else if (0u < _Count)
        {
            sbyte* _Ptr = (sbyte*)jnh((std.dd*)@this) + _Off;
            _Newsize = *(uint*)jnf((std.dd*)@this) - _Count;
            hwt((sbyte*)_Ptr, (sbyte*)_Ptr + _Count, _Newsize - _Off);
            icl((std.bu*)@this, _Newsize);
        }

        result = @this;
        return result;
    }

    /// <summary>
    /// Truncates to _Off after the range check.
    /// </summary>
    internal static unsafe std.bu* icn(std.bu* @this, uint _Off)
    {
        ici((std.bu*)@this, _Off);
        icl((std.bu*)@this, _Off);
        std.bu* result = @this;
        return result;
    }

    internal static unsafe std.df* ico(std.de* @this)
    {
        std.df* _Myval2 = (std.df*)@this;
        return _Myval2;
    }

    internal static unsafe std.df* jnl(std.de* @this)
    {
        std.df* _Myval2 = (std.df*)@this;
        return _Myval2;
    }

    /// <summary>
    /// Largest usable length: the allocator maximum less one for the terminator, but never below 1.
    /// With icz's 0xFFFFFFFF this gives 0xFFFFFFFE.
    /// </summary>
    internal static unsafe uint icr(std.bu* @this)
    {
        uint _Scalar_deleting_destructor;
        uint result;
        std._Nil A_1 = default(std._Nil);
        _Scalar_deleting_destructor = icv((std.dg*)ibx((std.dd*)@this), A_1);
        if (_Scalar_deleting_destructor <= 1u)
        {
            result = 1u;
        }
        else
        {
            result = _Scalar_deleting_destructor - 1u;
        }

        return result;
    }

    [SpecialName()]
    internal static unsafe std.dr* ics(std.dr* target, std.dr* A_0)
    {
        return target;
    }

    /// <summary>
    /// Returns _Count bytes at _Ptr to DeallocateBytes; ibz passes capacity plus one.
    /// </summary>
    internal static unsafe void ict(std.dq* @this, sbyte* _Ptr, uint _Count)
    {
        DeallocateBytes(_Ptr, _Count, 1u);
    }

    [SpecialName()]
    internal static unsafe std.dq* icu(std.dq* target, std.dq* A_0)
    {
        return target;
    }

    /// <summary>
    /// Maximum size, which resolves through icx to icz's constant, the largest uint.
    /// </summary>
    internal static unsafe uint icv(std.dg* @this, std._Nil A_0)
    {
        uint max_size = icx((std.dq*)@this);
        return max_size;
    }

    internal static unsafe sbyte* icw(std.dg* @this, uint _Count)
    {
        sbyte* allocate = icy((std.dq*)@this, _Count);
        return allocate;
    }

    internal static unsafe uint icx(std.dq* _Al)
    {
        uint result = icz(_Al);
        return result;
    }

    /// <summary>
    /// Allocates _Count single bytes through hwz with aligned allocation requested, so buffers of
    /// 4096 bytes or more get 32-byte alignment and a stored original pointer.
    /// </summary>
    internal static unsafe sbyte* icy(std.dq* @this, uint _Count)
    {
        sbyte* result = (sbyte*)hwz(_Count, 1u, true);
        return result;
    }

    internal static unsafe uint icz(std.dq* @this)
    {
        uint result = 4294967295u;
        return result;
    }

    internal static void ida()
    {
        return;
    }

    internal static unsafe std.dg* idb(std.dg* _Arg)
    {
        std.dg* result = _Arg;
        return result;
    }

    /// <summary>
    /// Builds string storage: idm copies the allocator, then the value is prepared through idj.
    /// </summary>
    internal static unsafe std.dd* idc(std.dd* target, std.dg* _Al)
    {
        std._One_then_variadic_args_t A_2 = default(std._One_then_variadic_args_t);
        idm((std.de*)target, A_2, idl((std.dg*)_Al));
        return target;
    }

    internal static unsafe std.dg* idd(std.dg* @this, std.dq* _Right)
    {
        icu((std.dq*)@this, idn((std.dq*)_Right));
        return @this;
    }

    internal static unsafe sbyte** ide(sbyte** _Val)
    {
        sbyte** result = _Val;
        return result;
    }

    /// <summary>
    /// Forwards through ido to ids, whose body is empty, so this call does no work.
    /// </summary>
    internal static unsafe void idf(std.dg* @this, sbyte** _Ptr)
    {
        ido((std.dq*)@this, _Ptr);
    }

    internal static unsafe sbyte* idg(sbyte* _Ptr)
    {
        sbyte* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Forwards to idt through idq, passing the second pointer through the identity helper idp.
    /// </summary>
    internal static unsafe void idh(std.dg* @this, sbyte** _Ptr, sbyte** _Other_ptr)
    {
        idq((std.dq*)@this, _Ptr, (sbyte**)idp((sbyte**)_Other_ptr));
    }

    internal static unsafe std.df._Bxty* idk(std.df._Bxty* target)
    {
        return target;
    }

    internal static unsafe std.dg* idl(std.dg* _Arg)
    {
        std.dg* result = _Arg;
        return result;
    }

    /// <summary>
    /// The allocator part is set through idr before idj initializes the value part of the same
    /// object.
    /// </summary>
    internal static unsafe std.de* idm(std.de* target, std._One_then_variadic_args_t argsTag, std.dg* _Val1)
    {
        idr((std.dg*)target, (std.dg*)idl((std.dg*)_Val1));
        idj((std.df*)target);
        return target;
    }

    internal static unsafe std.dq* idn(std.dq* _Arg)
    {
        std.dq* result = _Arg;
        return result;
    }

    internal static unsafe void ido(std.dq* _Al, sbyte** _Ptr)
    {
        ids((std.dq*)_Al, (sbyte**)_Ptr);
    }

    internal static unsafe sbyte** idp(sbyte** _Arg)
    {
        sbyte** result = _Arg;
        return result;
    }

    internal static unsafe void idq(std.dq* _Al, sbyte** _Ptr, sbyte** _Other_ptr)
    {
        idt((std.dq*)_Al, (sbyte**)_Ptr, (sbyte**)idp((sbyte**)_Other_ptr));
    }

    internal static unsafe std.dg* idr(std.dg* target, std.dg* _Right)
    {
        icu((std.dq*)target, (std.dq*)idb((std.dg*)_Right));
        return target;
    }

    internal static unsafe void ids(std.dq* _Al, sbyte** _Ptr)
    {
    }
}
