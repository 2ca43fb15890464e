/*
 * Helpers that work on raw pointers to native structures and mirror pieces of the C++ standard
 * library: exception objects, a character string that keeps short text in an inline buffer and
 * longer text on the heap, and the allocator calls that string uses. A set of COM data-object
 * methods answers every request with the same failure HRESULT. The rest are Windows Forms helpers
 * that walk TreeView and ListView items, dispose the objects stored in their Tag properties, and
 * clear the views. The string helpers all cast one object address to its layered views, so every
 * layer shares that address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Ends the lifetime of the exception_ptr at self through the runtime routine; self must point
    /// at an initialized exception_ptr.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Copy-assigns: the runtime copies the exception referenced by _Rhs into self, and self is
    /// returned so calls can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Placement form of new: no memory is allocated and _Size is ignored; the caller's storage
    /// address comes back unchanged for construction in place.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Copies _Count chars from _First2 to _First1 and returns the destination; a zero count skips
    /// memcpy entirely, so neither pointer is touched.
    /// </summary>
    internal static unsafe sbyte* CopyChars(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* result;
        if (_Count == 0L)
        {
            result = _First1;
        }
        else
        {
            // memcpy requires non-overlapping ranges; MoveChars below is the variant for
            // overlapping ones.
            result = (sbyte*)memcpy(_First1, _First2, _Count);
        }
        return result;
    }

    /// <summary>
    /// Same contract as CopyChars but uses memmove, so the source and destination ranges may
    /// overlap, e.g. when shifting text within one buffer.
    /// </summary>
    internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* result;
        if (_Count == 0L)
        {
            result = _First1;
        }
        else
        {
            result = (sbyte*)memmove(_First1, _First2, _Count);
        }
        return result;
    }

    /// <summary>
    /// Assigns a single char through pointers; both must be valid.
    /// </summary>
    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Copy construction sets the new container's proxy to null instead of sharing other's proxy,
    /// so the copy starts with no tracked iterators.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base12* ConstructContainerBase(std._Container_base12* self, std._Container_base12* other)
    {
        // The other argument is deliberately not read; each container owns its own proxy.
        self->_Myproxy = null;
        return self;
    }

    /// <summary>
    /// Attaches an iterator to a container by copying the parent's proxy pointer into it.
    /// </summary>
    internal static unsafe void AdoptContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
        // With a null parent the iterator's existing proxy is left as it was.
        if (_Parent == null)
        {
        }
        else
        {
            std._Container_proxy* myproxy = _Parent->_Myproxy;
            self->_Myproxy = myproxy;
        }
    }

    /// <summary>
    /// Copy construction of a ByteHandle does no member work; self is returned untouched.
    /// </summary>
    [SpecialName]
    internal static unsafe ByteHandle* ConstructByteHandle(ByteHandle* self, ByteHandle* other)
    {
        return self;
    }

    /// <summary>
    /// Destructor chain step: a runtime_error is torn down as its exception base at the same
    /// address.
    /// </summary>
    internal static unsafe void DestroyRuntimeError(std.runtime_error* self)
    {
        DestroyException((std.exception*)self);
    }

    internal static unsafe void DestroyBadCast(std.bad_cast* self)
    {
        DestroyException((std.exception*)self);
    }

    /// <summary>
    /// Unwinds one layer of the system error hierarchy: _System_error to runtime_error, which in
    /// turn goes to exception.
    /// </summary>
    internal static unsafe void DestroySystemErrorBase(std._System_error* self)
    {
        DestroyRuntimeError((std.runtime_error*)self);
    }

    /// <summary>
    /// Start of the chain system_error → _System_error → runtime_error → exception; each step casts
    /// the same pointer to its base.
    /// </summary>
    internal static unsafe void DestroySystemError(std.system_error* self)
    {
        DestroySystemErrorBase((std._System_error*)self);
    }

    /// <summary>
    /// ios_base::failure is torn down through the system_error chain above.
    /// </summary>
    internal static unsafe void DestroyIosFailure(std.ios_base.failure* self)
    {
        DestroySystemError((std.system_error*)self);
    }

    /// <summary>
    /// Destroys the dialog and, depending on flags, also frees its storage; returns self in both
    /// cases.
    /// </summary>
    internal static unsafe void* DeleteProgressDialog(TfrmDlgProgress* self, uint flags)
    {
        DestroyProgressDialog(self);
        // Bit 0 of flags requests freeing the memory; with flags 0 only the destructor runs and
        // the caller keeps ownership of the storage.
        if ((flags & 1u) != 0)
        {
            // The second argument is the 784-byte object size handed to the sized delete.
            delete((void*)self, 784ul);
        }

        return self;
    }

    /// <summary>
    /// Runs the IUnknown base construction on the same address and returns self.
    /// </summary>
    internal static unsafe IDataObject* ConstructDataObject(IDataObject* self)
    {
        ConstructUnknown((IUnknown*)self);
        return self;
    }

    /// <summary>
    /// Base IUnknown construction does no member work.
    /// </summary>
    internal static unsafe IUnknown* ConstructUnknown(IUnknown* self)
    {
        return self;
    }

    /// <summary>
    /// Each of these IDataObject entry points for the file data object returns a fixed negative
    /// HRESULT, which COM callers treat as failure, and leaves every output pointer unwritten.
    /// </summary>
    internal static unsafe int FileDataObjectGetDataHere(TLSFileDataObject* self, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium)
    {
        // Callers must not read pmedium after this result.
        int result = -2147467263;
        return result;
    }

    internal static unsafe int FileDataObjectGetCanonicalFormatEtc(TLSFileDataObject* self, tagFORMATETC* pformatectIn, tagFORMATETC* pformatetcOut)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int FileDataObjectSetData(TLSFileDataObject* self, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium, int fRelease)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int FileDataObjectDAdvise(TLSFileDataObject* self, tagFORMATETC* pformatetc, uint advf, IAdviseSink* pAdvSink, uint* pdwConnection)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int FileDataObjectDUnadvise(TLSFileDataObject* self, uint dwConnection)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int FileDataObjectEnumDAdvise(TLSFileDataObject* self, IEnumSTATDATA** ppenumAdvise)
    {
        int result = -2147467263;
        return result;
    }

    /// <summary>
    /// Base construction for the enumerator: initializes the IUnknown part at the same address.
    /// </summary>
    internal static unsafe IEnumFORMATETC* ConstructEnumFormatEtc(IEnumFORMATETC* self)
    {
        ConstructUnknown((IUnknown*)self);
        return self;
    }

    /// <summary>
    /// Base construction for the drop source: initializes the IUnknown part at the same address.
    /// </summary>
    internal static unsafe IDropSource* ConstructDropSource(IDropSource* self)
    {
        ConstructUnknown((IUnknown*)self);
        return self;
    }

    /// <summary>
    /// Destruction is delegated to DestroyDragSourceBase on the same pointer.
    /// </summary>
    internal static unsafe void DestroyDragSource(TLSDragSrc* self)
    {
        DestroyDragSourceBase(self);
    }

    /// <summary>
    /// The text data object answers these IDataObject calls the same way as the file data object: a
    /// fixed negative HRESULT with no output written.
    /// </summary>
    internal static unsafe int TextDataObjectGetDataHere(TLSTextDataObject* self, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int TextDataObjectGetCanonicalFormatEtc(TLSTextDataObject* self, tagFORMATETC* pformatectIn, tagFORMATETC* pformatetcOut)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int TextDataObjectSetData(TLSTextDataObject* self, tagFORMATETC* pformatetc, tagSTGMEDIUM* pmedium, int fRelease)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int TextDataObjectDAdvise(TLSTextDataObject* self, tagFORMATETC* pformatetc, uint advf, IAdviseSink* pAdvSink, uint* pdwConnection)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int TextDataObjectDUnadvise(TLSTextDataObject* self, uint dwConnection)
    {
        int result = -2147467263;
        return result;
    }

    internal static unsafe int TextDataObjectEnumDAdvise(TLSTextDataObject* self, IEnumSTATDATA** ppenumAdvise)
    {
        int result = -2147467263;
        return result;
    }

    /// <summary>
    /// Teardown walks StringBase → StringLayer → StringProxy → StringBuffer, all at one address; it
    /// releases no heap memory, so Tidy must free any heap block first.
    /// </summary>
    internal static unsafe void DestroyStringBase(StringBase* self)
    {
        DestroyStringLayer((StringLayer*)self);
    }

    internal static unsafe void DestroyStringLayer(StringLayer* self)
    {
        DestroyStringProxy((StringProxy*)self);
    }

    internal static unsafe void DestroyStringProxy(StringProxy* self)
    {
        DestroyStringBuffer((StringBuffer*)self);
    }

    /// <summary>
    /// The innermost layer has nothing to release.
    /// </summary>
    internal static unsafe void DestroyStringBuffer(StringBuffer* self)
    {
    }

    /// <summary>
    /// The allocator lives at the start of the object, so the allocator view is just the layer
    /// address reinterpreted.
    /// </summary>
    internal static unsafe StringAllocator* GetStringAllocator(StringBase* self)
    {
        StringAllocator* result = GetLayerAllocator((StringLayer*)self);
        return result;
    }

    internal static unsafe StringAllocator* GetStringAllocatorMutable(StringBase* self)
    {
        StringAllocator* result = GetLayerAllocatorMutable((StringLayer*)self);
        return result;
    }

    /// <summary>
    /// Reaches the character data through the proxy layer; GetProxyData decides whether that is the
    /// inline buffer or the heap pointer.
    /// </summary>
    internal static unsafe sbyte* GetStringData(StringBase* self)
    {
        sbyte* result = GetProxyData(GetStringProxy(self));
        return result;
    }

    /// <summary>
    /// Writable counterpart of GetStringData, using the mutable proxy accessor.
    /// </summary>
    internal static unsafe sbyte* GetStringDataMutable(StringBase* self)
    {
        sbyte* result = GetProxyDataMutable(GetStringProxyMutable(self));
        return result;
    }

    /// <summary>
    /// Returns the string to inline mode holding _Newsize chars: if it was built and on the heap,
    /// the first _Newsize chars are moved into the inline buffer and the heap block freed; in all
    /// cases capacity becomes 15 and the end is set at _Newsize, so _Newsize must not exceed 15.
    /// </summary>
    internal static unsafe void Tidy(StringStorage* self, [MarshalAs(UnmanagedType.U1)] bool _Built, ulong _Newsize)
    {
        // An unbuilt object has no heap block to release; only the capacity and end are
        // initialized below.
        if (!_Built)
        {
        }
        else if ((ulong)(*(long*)GetCapacity((StringBase*)self)) >= 16L)
        {
            // A capacity of 16 or more means the buffer holds a heap pointer, which is saved
            // before the buffer is overwritten with chars.
            sbyte* value = *(sbyte**)GetBuffer((StringBase*)self);
            // Ends the lifetime of the pointer member occupying the buffer so the same bytes can
            // hold characters.
            DestroyPointer(GetStringAllocatorMutable((StringBase*)self), AddressOfPointer((sbyte**)GetBuffer((StringBase*)self)));
            if (_Newsize > 0L)
            {
                // Moves the kept prefix from the heap block into the inline buffer, e.g. 10 chars
                // when Grow trims a 30-char string to 10.
                CopyChars((sbyte*)GetBuffer((StringBase*)self), Unfancy(value), _Newsize);
            }

            // Frees capacity + 1 bytes, one extra for the terminator: a capacity of 31 releases a
            // 32-byte block. This must happen after the copy above, which still reads from the
            // block.
            DeallocateChars(GetStringAllocatorMutable((StringBase*)self), value, (ulong)(*(long*)GetCapacity((StringBase*)self) + 1L));
        }

        *(long*)GetCapacity((StringBase*)self) = 15L;
        // Capacity was just reset to 15, the inline limit, before the end is recorded.
        SetEndOfString(self, _Newsize);
    }

    /// <summary>
    /// Reinterprets the layer address as the allocator; no offset is applied.
    /// </summary>
    internal static unsafe StringAllocator* GetLayerAllocator(StringLayer* self)
    {
        StringAllocator* result = (StringAllocator*)self;
        return result;
    }

    internal static unsafe StringAllocator* GetLayerAllocatorMutable(StringLayer* self)
    {
        StringAllocator* result = (StringAllocator*)self;
        return result;
    }

    /// <summary>
    /// Copy-constructs the allocator base from _Al and returns self.
    /// </summary>
    internal static unsafe AllocatorBase* CopyAllocatorBase(AllocatorBase* self, AllocatorBase* _Al)
    {
        ConstructAllocatorBase(self, _Al);
        return self;
    }

    /// <summary>
    /// Releases _Count chars through the raw byte deallocator.
    /// </summary>
    internal static unsafe void DeallocateChars(StringAllocator* self, sbyte* _Ptr, ulong _Count)
    {
        DeallocateRaw((AllocatorBase*)self, _Ptr, _Count);
    }

    /// <summary>
    /// The buffer sits at the proxy's address, so the proxy pointer is reused as the buffer
    /// pointer.
    /// </summary>
    internal static unsafe StringBuffer* GetBuffer(StringBase* self)
    {
        StringBuffer* result = (StringBuffer*)GetStringProxyMutable(self);
        return result;
    }

    /// <summary>
    /// Proxy accessor: forwards through the layer, which also shares the object's address.
    /// </summary>
    internal static unsafe StringProxy* GetStringProxy(StringBase* self)
    {
        StringProxy* result = GetLayerProxy((StringLayer*)self);
        return result;
    }

    internal static unsafe StringProxy* GetStringProxyMutable(StringBase* self)
    {
        StringProxy* result = GetLayerProxyMutable((StringLayer*)self);
        return result;
    }

    /// <summary>
    /// Throws out-of-range when _Off exceeds the current size; _Off equal to the size is accepted,
    /// e.g. size 5 allows offsets 0 through 5.
    /// </summary>
    internal static unsafe void CheckOffset(StringStorage* self, ulong _Off)
    {
        if ((ulong)(*(long*)GetSize((StringBase*)self)) < _Off)
        {
            ThrowOutOfRange(self);
        }
    }

    /// <summary>
    /// Prepares storage for _Newsize chars and returns true only when _Newsize is greater than 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Grow(StringStorage* self, ulong _Newsize, [MarshalAs(UnmanagedType.U1)] bool _Trim)
    {
        // Throws length_error when _Newsize exceeds MaxSize.
        if (MaxSize(self) < _Newsize)
        {
            ThrowLengthError(self);
        }

        // Not enough room: reallocate to _Newsize while preserving the current size, e.g. capacity
        // 15, size 5, request 40 calls Reallocate(40, 5).
        if ((ulong)(*(long*)GetCapacity((StringBase*)self)) < _Newsize)
        {
            Reallocate(self, _Newsize, (ulong)(*(long*)GetSizeMutable((StringBase*)self)));
        }
        else if (_Trim && _Newsize < 16L)
        {
            // Trimming to an inline size: keep min(_Newsize, size) chars, e.g. size 30 and request
            // 10 keeps 10, while size 4 and request 10 keeps 4.
            ulong _Newsize2 = default;
            if (_Newsize < (ulong)(*(long*)GetSizeMutable((StringBase*)self)))
            {
                _Newsize2 = _Newsize;
            }
            else
            {
                _Newsize2 = (ulong)(*(long*)GetSizeMutable((StringBase*)self));
            }
            // Tidy moves the kept chars inline and frees any heap block; when the string was
            // already inline it only resets capacity and end.
            Tidy(self, _Built: true, _Newsize2);
        }
        else if (_Newsize == 0L)
        {
            // Reached only when capacity suffices and no trim applies: a zero request empties the
            // string without freeing storage.
            SetEndOfString(self, 0uL);
        }
        // A zero request reports false so callers know there is nothing to copy.
        int result = (_Newsize > 0L) ? 1 : 0;
        return result != 0;
    }

    /// <summary>
    /// Returns how many chars from _Off can be taken without running past the end: min(size − _Off,
    /// _Size). Size 10, offset 4, request 100 gives 6; requires _Off ≤ size, as CheckOffset
    /// enforces.
    /// </summary>
    internal static unsafe ulong ClampSuffixSize(StringStorage* self, ulong _Off, ulong _Size)
    {
        ulong result = default;
        ulong value = (ulong)(*(long*)GetSize((StringBase*)self)) - _Off;
        result = ((_Size > value) ? value : _Size);
        return result;
    }

    /// <summary>
    /// Truncates the string at _Off after the range check; capacity is left unchanged, so no memory
    /// is released.
    /// </summary>
    internal static unsafe StringStorage* EraseFrom(StringStorage* self, ulong _Off)
    {
        CheckOffset(self, _Off);
        SetEndOfString(self, _Off);
        return self;
    }

    /// <summary>
    /// Proxy view of the layer: the same address reinterpreted.
    /// </summary>
    internal static unsafe StringProxy* GetLayerProxy(StringLayer* self)
    {
        StringProxy* result = (StringProxy*)self;
        return result;
    }

    internal static unsafe StringProxy* GetLayerProxyMutable(StringLayer* self)
    {
        StringProxy* result = (StringProxy*)self;
        return result;
    }

    /// <summary>
    /// Largest allowed length: one less than the allocator's limit, but never below 1. With the
    /// allocator below reporting ulong.MaxValue this gives ulong.MaxValue − 1; limits of 0 or 1
    /// both give 1.
    /// </summary>
    internal static unsafe ulong MaxSize(StringStorage* self)
    {
        ulong num = default;
        num = AllocatorMaxSize(GetStringAllocator((StringBase*)self), default(NilTag));
        switch (num)
        {
            case 0uL:
            case 1uL:
                return 1uL;
            default:
                return num - 1;
        }
    }

    [SpecialName]
    internal static unsafe StringIterator* ConstructStringIterator(StringIterator* self, StringIterator* other)
    {
        return self;
    }

    /// <summary>
    /// Frees raw storage; the element size 1 passed here matches the one AllocateRaw uses.
    /// </summary>
    internal static unsafe void DeallocateRaw(AllocatorBase* self, sbyte* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count, 1ul);
    }

    [SpecialName]
    internal static unsafe AllocatorBase* ConstructAllocatorBase(AllocatorBase* self, AllocatorBase* other)
    {
        return self;
    }

    /// <summary>
    /// The tag argument only selects this overload and is not read.
    /// </summary>
    internal static unsafe ulong AllocatorMaxSize(StringAllocator* self, NilTag nil)
    {
        ulong result = AllocatorTraitsMaxSize((AllocatorBase*)self);
        return result;
    }

    internal static unsafe sbyte* AllocateChars(StringAllocator* self, ulong _Count)
    {
        sbyte* result = AllocateRaw((AllocatorBase*)self, _Count);
        return result;
    }

    internal static unsafe ulong AllocatorTraitsMaxSize(AllocatorBase* _Al)
    {
        ulong result = AllocatorBaseMaxSize(_Al);
        return result;
    }

    /// <summary>
    /// Allocates _Count bytes for chars through AllocateBytes with element size 1.
    /// </summary>
    internal static unsafe sbyte* AllocateRaw(AllocatorBase* self, ulong _Count)
    {
        sbyte* result = (sbyte*)AllocateBytes(_Count, 1uL, true);
        return result;
    }

    /// <summary>
    /// The allocator reports no limit of its own, so MaxSize is bounded only by ulong.
    /// </summary>
    internal static unsafe ulong AllocatorBaseMaxSize(AllocatorBase* self)
    {
        ulong result = ulong.MaxValue;
        return result;
    }

    internal static void DoNothing()
    {
    }

    /// <summary>
    /// Pass-through forwarding helper: returns its argument unchanged.
    /// </summary>
    internal static unsafe StringAllocator* ForwardAllocator(StringAllocator* _Arg)
    {
        StringAllocator* result = _Arg;
        return result;
    }

    /// <summary>
    /// Builds the string's layers: the allocator is copied into the leading slot, then the proxy is
    /// constructed.
    /// </summary>
    internal static unsafe StringBase* ConstructStringBase(StringBase* self, StringAllocator* _Al)
    {
        // Tag value that only selects the constructor taking one allocator argument.
        std._One_then_variadic_args_t tag = default;
        ConstructStringLayer((StringLayer*)self, tag, ForwardAllocatorArg(_Al));
        return self;
    }

    /// <summary>
    /// Copy-constructs an allocator from the given base and returns self.
    /// </summary>
    internal static unsafe StringAllocator* ConstructAllocator(StringAllocator* self, AllocatorBase* _Right)
    {
        ConstructAllocatorBase((AllocatorBase*)self, ForwardAllocatorBase(_Right));
        return self;
    }

    /// <summary>
    /// Returns the pointer it is given, treated as the address of the heap pointer stored in the
    /// buffer.
    /// </summary>
    internal static unsafe sbyte** AddressOfPointer(sbyte** _Val)
    {
        sbyte** result = _Val;
        return result;
    }

    /// <summary>
    /// Ends the lifetime of a stored char pointer; the base implementation below does nothing, so
    /// the bytes simply become free for reuse.
    /// </summary>
    internal static unsafe void DestroyPointer(StringAllocator* self, sbyte** _Ptr)
    {
        AllocatorTraitsDestroy((AllocatorBase*)self, _Ptr);
    }

    /// <summary>
    /// Converts a possibly wrapped pointer to a plain one; here it is already plain and returned as
    /// is.
    /// </summary>
    internal static unsafe sbyte* Unfancy(sbyte* _Ptr)
    {
        sbyte* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Constructs a char pointer in place at _Ptr with the value read from _Arg1.
    /// </summary>
    internal static unsafe void ConstructPointer(StringAllocator* self, sbyte** _Ptr, sbyte** _Arg1)
    {
        AllocatorTraitsConstruct((AllocatorBase*)self, _Ptr, ForwardPointer(_Arg1));
    }

    internal static unsafe StringBuffer* ForwardBuffer(StringBuffer* _Left)
    {
        StringBuffer* result = _Left;
        return result;
    }

    internal static unsafe StringAllocator* ForwardAllocatorArg(StringAllocator* _Arg)
    {
        StringAllocator* result = _Arg;
        return result;
    }

    /// <summary>
    /// Layer construction order: the allocator at the object's start is copied first, then the
    /// proxy part is built at the same address.
    /// </summary>
    internal static unsafe StringLayer* ConstructStringLayer(StringLayer* self, std._One_then_variadic_args_t tag, StringAllocator* _Val1)
    {
        // The allocator copy writes into the object's own leading bytes, reinterpreted as the
        // allocator.
        CopyAllocator((StringAllocator*)self, ForwardAllocatorArg(_Val1));
        // Proxy construction follows so the string has its tracking state before use.
        ConstructStringProxy((StringProxy*)self);
        return self;
    }

    internal static unsafe AllocatorBase* ForwardAllocatorBase(AllocatorBase* _Arg)
    {
        AllocatorBase* result = _Arg;
        return result;
    }

    /// <summary>
    /// Traits layer: forwards destruction to the allocator base.
    /// </summary>
    internal static unsafe void AllocatorTraitsDestroy(AllocatorBase* _Al, sbyte** _Ptr)
    {
        AllocatorBaseDestroy(_Al, _Ptr);
    }

    internal static unsafe sbyte** ForwardPointer(sbyte** _Arg)
    {
        sbyte** result = _Arg;
        return result;
    }

    internal static unsafe void AllocatorTraitsConstruct(AllocatorBase* _Al, sbyte** _Ptr, sbyte** _Arg1)
    {
        AllocatorBaseConstruct(_Al, _Ptr, ForwardPointer(_Arg1));
    }

    /// <summary>
    /// Copies the allocator by constructing its base part from _Right.
    /// </summary>
    internal static unsafe StringAllocator* CopyAllocator(StringAllocator* self, StringAllocator* _Right)
    {
        ConstructAllocatorBase((AllocatorBase*)self, (AllocatorBase*)ForwardAllocator(_Right));
        return self;
    }

    /// <summary>
    /// Destroying a plain pointer needs no work.
    /// </summary>
    internal static unsafe void AllocatorBaseDestroy(AllocatorBase* self, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Constructs a pointer value in the caller's storage at _Ptr by placement new and then stores
    /// the value that _Arg1 points to.
    /// </summary>
    internal static unsafe void AllocatorBaseConstruct(AllocatorBase* self, sbyte** _Ptr, sbyte** _Arg1)
    {
        // No allocation happens: @new returns _Ptr, so result aliases _Ptr.
        sbyte** result = (sbyte**)@new(8uL, _Ptr);
        // Null storage means nothing is written.
        if (result != null)
        {
            *result = *ForwardPointer(_Arg1);
        }
    }

    /// <summary>
    /// bad_alloc is torn down as its exception base.
    /// </summary>
    internal static unsafe void DestroyBadAlloc(std.bad_alloc* self)
    {
        DestroyException((std.exception*)self);
    }

    /// <summary>
    /// Frees a native block; null is accepted and ignored.
    /// </summary>
    internal static unsafe void FreeMemory(void* pMem)
    {
        if (pMem != null)
        {
            delete(pMem);
        }
    }

    /// <summary>
    /// Sends the message synchronously through the ANSI SendMessageA and returns the window
    /// procedure's result.
    /// </summary>
    internal static unsafe long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
    {
        long result = SendMessageA(hWnd, Msg, wParam, lParam);
        return result;
    }

    /// <summary>
    /// Initializes the logon structure by handing its address to InitLogonSsoInt under the tag type
    /// and returns the same pointer.
    /// </summary>
    internal static unsafe TAPMLogonSSO* ConstructLogonSso(TAPMLogonSSO* self)
    {
        InitLogonSsoInt((tag_TAPMLogonSSO*)self);
        return self;
    }

    /// <summary>
    /// Returns the list item at Index, or null when the list is null or Index is out of range.
    /// </summary>
    internal static unsafe PShellItem* GetFolderItem(TGUIProp* self, TLSList* pTVFIDList, int Index)
    {
        PShellItem* result = default;
        // The uint cast makes negative indexes fail the bound check: −1 becomes 4294967295, which
        // is never below the count.
        if (pTVFIDList != null && (uint)Index < GetListCount(pTVFIDList))
        {
            result = (PShellItem*)GetListItem(pTVFIDList, (uint)Index);
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Returns the total byte size of a shell item ID list including its terminator, or 0 for null.
    /// </summary>
    internal static unsafe int GetIDListSize(TGUIProp* self, _ITEMIDLIST* IDList)
    {
        int num = 0;
        if (IDList != null)
        {
            // Starts at 2 for the two-byte zero terminator that ends every list.
            num = 2;
            // Each entry begins with its own byte count as a ushort; a zero count marks the end.
            while (*(ushort*)IDList != 0)
            {
                // E.g. entries of 10 and 20 bytes give 2 + 10 + 20 = 32; GetNextItemId advances to
                // the following entry.
                num += *(ushort*)IDList;
                IDList = GetNextItemId(self, IDList);
            }
        }
        return num;
    }

    /// <summary>
    /// Cuts off the last entry of an ID list in place by zeroing its byte count, and returns a
    /// pointer to that new terminator rather than to the list start.
    /// </summary>
    internal static unsafe _ITEMIDLIST* StripLastID(TGUIProp* self, _ITEMIDLIST* IDList)
    {
        _ITEMIDLIST* result = null;
        result = IDList;
        if (IDList != null)
        {
            // Tracks the last entry seen before the terminator; for a list with entries A, B it
            // ends pointing at B.
            while (*(ushort*)IDList != 0)
            {
                // For an empty list the loop never runs and the existing terminator is rewritten
                // as 0, leaving the list unchanged.
                result = IDList;
                IDList = GetNextItemId(self, IDList);
            }
            *(short*)result = 0;
        }
        return result;
    }

    /// <summary>
    /// Duplicates an ID list: measures it including the terminator, allocates that many bytes, and
    /// copies them.
    /// </summary>
    internal static unsafe _ITEMIDLIST* CopyIDList(TGUIProp* self, _ITEMIDLIST* IDList)
    {
        _ITEMIDLIST* result = default;
        int num = 0;
        result = null;
        num = GetIDListSize(self, IDList);
        // On allocation failure null is returned and nothing is copied; a null input gives a size
        // of 0 passed to AllocateIDList.
        result = AllocateIDList(self, num);
        if (result != null)
        {
            memcpy(result, IDList, (ulong)num);
        }
        return result;
    }

    /// <summary>
    /// Returns false without work when the view or list is null; otherwise collects items from
    /// every root node and returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CollectTreeViewItems(TGUIProp* self, System.Windows.Forms.TreeView ptv, TLSList* pLSList, uint dwType, [MarshalAs(UnmanagedType.U1)] bool bOwnAlloc)
    {
        bool result = true;
        if (ptv != null && pLSList != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        if (result)
        {
            // The nodes themselves are visited by CollectTreeNodes.
            CollectTreeNodes(self, ptv, pLSList, dwType, bOwnAlloc);
        }
        return result;
    }

    /// <summary>
    /// Hands each root node of the view to CollectTreeNodeItems, which decides what goes into
    /// pLSList; treeView must not be null.
    /// </summary>
    internal static unsafe void CollectTreeNodes(TGUIProp* self, System.Windows.Forms.TreeView treeView, TLSList* pLSList, uint dwType, [MarshalAs(UnmanagedType.U1)] bool bOwnAlloc)
    {
        System.Collections.IEnumerator enumerator = null;
        System.Windows.Forms.TreeNode treeNode = null;
        System.Windows.Forms.TreeNodeCollection nodes = null;
        enumerator = null;
        treeNode = null;
        nodes = treeView.Nodes;
        enumerator = nodes.GetEnumerator();
        try
        {
            // Only root-level nodes are enumerated here.
            while (enumerator != null && enumerator.MoveNext())
            {
                treeNode = (System.Windows.Forms.TreeNode)enumerator.Current;
                CollectTreeNodeItems(self, treeNode, pLSList, dwType, bOwnAlloc);
            }
        }
        finally
        {
        }
    }

    /// <summary>
    /// Visits root nodes until *pbResult turns false, so CheckTreeNode can stop the walk early;
    /// nothing happens if any argument is null.
    /// </summary>
    internal static unsafe void CheckTreeNodes(TGUIProp* self, System.Windows.Forms.TreeView treeView, bool* pbResult, bool* pbChecked)
    {
        System.Collections.IEnumerator enumerator = null;
        System.Windows.Forms.TreeNode treeNode = null;
        System.Windows.Forms.TreeNodeCollection nodes = null;
        enumerator = null;
        treeNode = null;
        if (treeView != null && pbResult != null && pbChecked != null)
        {
            nodes = treeView.Nodes;
            enumerator = nodes.GetEnumerator();
            try
            {
                // The result flag is read before each node, so a false value set by the previous
                // node ends the loop.
                while (*(byte*)pbResult != 0 && enumerator != null && enumerator.MoveNext())
                {
                    treeNode = (System.Windows.Forms.TreeNode)enumerator.Current;
                    CheckTreeNode(self, treeNode, pbResult, pbChecked);
                }
            }
            finally
            {
            }
        }
    }

    /// <summary>
    /// Guards the search: a null view, null item or zero type yields null without searching.
    /// </summary>
    internal static unsafe System.Windows.Forms.TreeNode FindTreeNode(TGUIProp* self, System.Windows.Forms.TreeView ptv, void* pItem, uint dwType)
    {
        System.Windows.Forms.TreeNode result = null;
        result = null;
        // A dwType of 0 is rejected as well as null pointers.
        if (ptv != null && pItem != null && dwType != 0)
        {
            result = FindTreeNodeInView(self, ptv, pItem, dwType);
        }
        return result;
    }

    /// <summary>
    /// Returns the first match FindTreeNodeInBranch finds, trying root nodes in their order; null
    /// if none match.
    /// </summary>
    internal static unsafe System.Windows.Forms.TreeNode FindTreeNodeInView(TGUIProp* self, System.Windows.Forms.TreeView ptv, void* pItem, uint dwType)
    {
        System.Windows.Forms.TreeNode result = default;
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.TreeNode treeNode = default;
        System.Windows.Forms.TreeNode treeNode2 = default;
        System.Windows.Forms.TreeNodeCollection nodes = default;
        enumerator = null;
        treeNode2 = null;
        result = null;
        nodes = ptv.Nodes;
        enumerator = nodes.GetEnumerator();
        try
        {
            // Returns immediately on the first match, so later roots are not searched.
            while (enumerator.MoveNext())
            {
                treeNode2 = (System.Windows.Forms.TreeNode)enumerator.Current;
                result = FindTreeNodeInBranch(self, treeNode2, pItem, dwType);
                if (result != null)
                {
                    treeNode = result;
                    return treeNode;
                }
            }
        }
        finally
        {
        }
        treeNode = null;
        return treeNode;
    }

    /// <summary>
    /// Disposes every OLE item tag in the view, then removes all nodes; returns false only for a
    /// null view.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClearOleTree(TGUIProp* self, System.Windows.Forms.TreeView ptv)
    {
        bool result = true;
        if (ptv != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        if (result)
        {
            // Disposal must run before Nodes.Clear, which would drop the nodes and their tags.
            DisposeOleTree(self, ptv);
            // Clears the view only after every tag has been disposed.
            ptv.Nodes.Clear();
        }
        return result;
    }

    /// <summary>
    /// Disposes the OLE item in this node's Tag and then those of all descendants, depth first;
    /// returns null.
    /// </summary>
    internal static unsafe System.Windows.Forms.TreeNode DisposeOleNode(TGUIProp* self, System.Windows.Forms.TreeNode treeNode)
    {
        TABYOLEItem val = default;
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.TreeNode treeNode2 = default;
        System.Windows.Forms.TreeNode treeNode4 = default;
        System.IDisposable disposable = default;
        System.IDisposable disposable2 = default;
        TABYOLEItem val2 = default;
        enumerator = null;
        treeNode4 = null;
        val2 = null;
        System.Windows.Forms.TreeNode result;
        if (treeNode != null)
        {
            // The cast throws InvalidCastException if Tag holds another type; a null Tag is
            // skipped.
            val2 = (TABYOLEItem)treeNode.Tag;
            if (val2 != null)
            {
                // The item is disposed through IDisposable.
                disposable2 = val2;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
            }

            val2 = null;
            // Children are walked after the node's own tag.
            enumerator = treeNode.Nodes.GetEnumerator();
            try
            {
                while (enumerator != null && enumerator.MoveNext())
                {
                    treeNode2 = (System.Windows.Forms.TreeNode)enumerator.Current;
                    // Recursion covers every level below this node.
                    treeNode4 = DisposeOleNode(self, treeNode2);
                    if (treeNode4 != null)
                    {
                        val = (TABYOLEItem)treeNode4.Tag;
                        if (val != null)
                        {
                            disposable = val;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        val = null;
                    }
                }
            }
            finally
            {
            }
        }

        // The return value is null in every case; disposal is the only effect.
        result = null;
        return result;
    }

    /// <summary>
    /// Runs DisposeOleNode on each root so every tagged item in the tree is disposed; treeView must
    /// not be null, and the result is always true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DisposeOleTree(TGUIProp* self, System.Windows.Forms.TreeView treeView)
    {
        TABYOLEItem val = default;
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.TreeNode treeNode = default;
        System.Windows.Forms.TreeNode treeNode2 = default;
        System.Windows.Forms.TreeNodeCollection nodes = default;
        System.IDisposable disposable = default;
        enumerator = null;
        treeNode2 = null;
        treeNode = null;
        val = null;
        bool result;
        // No null check here; ClearOleTree performs it before calling.
        nodes = treeView.Nodes;
        enumerator = nodes.GetEnumerator();
        try
        {
            while (enumerator != null && enumerator.MoveNext())
            {
                treeNode2 = (System.Windows.Forms.TreeNode)enumerator.Current;
                treeNode = DisposeOleNode(self, treeNode2);
                if (treeNode != null)
                {
                    val = (TABYOLEItem)treeNode.Tag;
                    if (val != null)
                    {
                        disposable = val;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    val = null;
                }
            }
        }
        finally
        {
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Same sequence as ClearOleTree for the internet wipe items: dispose all tags, then clear
    /// nodes; false only for a null view.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClearWipeTree(TGUIProp* self, System.Windows.Forms.TreeView ptv)
    {
        bool result = true;
        if (ptv != null)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        if (result)
        {
            // Tags are disposed first, while the nodes still reference them.
            DisposeWipeTree(self, ptv);
            ptv.Nodes.Clear();
        }
        return result;
    }

    /// <summary>
    /// Disposes the wipe item in this node's Tag and recurses into its children; returns null.
    /// </summary>
    internal static unsafe System.Windows.Forms.TreeNode DisposeWipeNode(TGUIProp* self, System.Windows.Forms.TreeNode treeNode)
    {
        TABYWipeInternetItem val = default;
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.TreeNode treeNode2 = default;
        System.Windows.Forms.TreeNode treeNode4 = default;
        System.IDisposable disposable = default;
        System.IDisposable disposable2 = default;
        TABYWipeInternetItem val2 = default;
        enumerator = null;
        treeNode4 = null;
        val2 = null;
        System.Windows.Forms.TreeNode result;
        // A node whose Tag is null is skipped entirely, including its children, so untagged
        // branches are not visited.
        if (treeNode != null && treeNode.Tag != null)
        {
            val2 = (TABYWipeInternetItem)treeNode.Tag;
            if (val2 != null)
            {
                disposable2 = val2;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
            }

            val2 = null;
            // Children are disposed after the parent's tag.
            enumerator = treeNode.Nodes.GetEnumerator();
            try
            {
                while (enumerator != null && enumerator.MoveNext())
                {
                    treeNode2 = (System.Windows.Forms.TreeNode)enumerator.Current;
                    // Recursion continues for each child that is itself tagged.
                    treeNode4 = DisposeWipeNode(self, treeNode2);
                    if (treeNode4 != null)
                    {
                        val = (TABYWipeInternetItem)treeNode4.Tag;
                        if (val != null)
                        {
                            disposable = val;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        val = null;
                    }
                }
            }
            finally
            {
            }
        }

        result = null;
        return result;
    }

    /// <summary>
    /// Runs DisposeWipeNode on each root; treeView must not be null, and the result is always true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DisposeWipeTree(TGUIProp* self, System.Windows.Forms.TreeView treeView)
    {
        TABYWipeInternetItem val = default;
        System.Windows.Forms.TreeNode treeNode = default;
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.TreeNode treeNode2 = default;
        System.Windows.Forms.TreeNodeCollection nodes = default;
        System.IDisposable disposable = default;
        enumerator = null;
        treeNode2 = null;
        treeNode = null;
        val = null;
        bool result;
        // ClearWipeTree has already checked the view for null.
        nodes = treeView.Nodes;
        enumerator = nodes.GetEnumerator();
        try
        {
            while (enumerator != null && enumerator.MoveNext())
            {
                treeNode2 = (System.Windows.Forms.TreeNode)enumerator.Current;
                treeNode = DisposeWipeNode(self, treeNode2);
                if (treeNode != null && treeNode.Tag != null)
                {
                    val = (TABYWipeInternetItem)treeNode.Tag;
                    if (val != null)
                    {
                        disposable = val;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    val = null;
                }
            }
        }
        finally
        {
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Returns the first non-null item in the selection, or null when the view is null, empty or
    /// has nothing selected.
    /// </summary>
    internal static unsafe System.Windows.Forms.ListViewItem GetFirstSelectedItem(TGUIProp* self, System.Windows.Forms.ListView pLV)
    {
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.ListViewItem listViewItem = default;
        System.Windows.Forms.ListViewItem listViewItem2 = default;
        bool flag = default;
        enumerator = null;
        listViewItem2 = null;
        flag = false;
        // Both the total item count and the selection count must be positive before enumerating.
        if (pLV != null && pLV.Items.Count > 0 && pLV.SelectedItems != null && pLV.SelectedItems.Count > 0)
        {
            enumerator = pLV.SelectedItems.GetEnumerator();
            // Returns on the first non-null entry.
            while (enumerator.MoveNext() && !flag)
            {
                listViewItem2 = (System.Windows.Forms.ListViewItem)enumerator.Current;
                if (listViewItem2 != null)
                {
                    listViewItem = listViewItem2;
                    return listViewItem;
                }
            }
        }

        listViewItem = null;
        return listViewItem;
    }

    /// <summary>
    /// Case-insensitive search: true when any entry in the string list equals pFileName; false for
    /// a null list or name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringListContains(TGUIProp* self, TLSStringList* pStringList, sbyte* pFileName)
    {
        bool flag = true;
        if (pStringList != null && pFileName != null)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        if (flag)
        {
            flag = false;
            uint num = 0u;
            // Scans entries in index order and stops at the first match.
            while (num < GetListCount((TLSList*)pStringList) && !flag)
            {
                // __stricmp compares ignoring letter case, so "Report.TXT" matches "report.txt".
                if (__stricmp(GetStringListItem(pStringList, num), pFileName) == 0)
                {
                    flag = true;
                    break;
                }
                num++;
            }
        }

        return flag;
    }

    /// <summary>
    /// Frees each row's native deleted-file record, disposes the row's tag object, then empties the
    /// list; returns true even for a null view.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClearDeletedFilesList(TGUIProp* self, System.Windows.Forms.ListView lvScanDrives)
    {
        TDeletedFileInfoItem val = default;
        System.IDisposable disposable = default;
        int num = default;
        if (lvScanDrives != null)
        {
            num = 0;
            while (num < lvScanDrives.Items.Count)
            {
                // The cast throws InvalidCastException if a row's Tag has another type; rows with
                // a null Tag are skipped.
                val = (TDeletedFileInfoItem)lvScanDrives.Items[num].Tag;
                if (val != null)
                {
                    if (val.pDeletedFileInfo != null)
                    {
                        // Releases the native 832-byte record with sized delete before the managed
                        // wrapper is disposed.
                        delete(val.pDeletedFileInfo, 832ul);
                    }

                    // The field is cleared so the wrapper no longer refers to freed memory.
                    val.pDeletedFileInfo = null;
                    if (val != null)
                    {
                        disposable = val;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    val = null;
                }

                num++;
            }

            // Rows are removed only after every row's resources were released.
            lvScanDrives.Items.Clear();
        }

        // The result is true in every case.
        bool result = true;
        return result;
    }

    /// <summary>
    /// Hands each root node to ReplaceClientInNode with the source and target names and the error
    /// flag; a null view does nothing.
    /// </summary>
    internal static unsafe void ReplaceClientInTree(TGUIProp* self, System.Windows.Forms.TreeView treeView, sbyte* pSrcClient, sbyte* pTrgClient, bool* pbError)
    {
        System.Collections.IEnumerator enumerator = default;
        System.Windows.Forms.TreeNode treeNode2 = default;
        System.Windows.Forms.TreeNodeCollection nodes = default;
        enumerator = null;
        treeNode2 = null;
        if (treeView != null)
        {
            nodes = treeView.Nodes;
            enumerator = nodes.GetEnumerator();
            try
            {
                while (enumerator != null && enumerator.MoveNext())
                {
                    treeNode2 = (System.Windows.Forms.TreeNode)enumerator.Current;
                    // Errors are reported through *pbError, which the loop does not check, so
                    // every root is processed.
                    ReplaceClientInNode(self, treeNode2, pSrcClient, pTrgClient, pbError);
                }
            }
            finally
            {
            }
        }
    }

    /// <summary>
    /// The first 8 bytes of the design structure hold a handle; a nonzero handle is released, while
    /// zero means there is nothing to release.
    /// </summary>
    internal static unsafe void ReleaseGuiDesign(APMGUIDesign* self)
    {
        if (*(long*)self != 0L)
        {
            ReleaseDesignHandle(*(long*)self);
        }
    }

    /// <summary>
    /// Clears bit 0x800 from the event word passed in and returns true; returns false when pvParam
    /// or pdwEvent is null, or when an exception occurs, since the attribute lets the catch receive
    /// corrupted-state exceptions such as access violations.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FilterOwnerEvent(TLSOwner* pLSOwner, uint* pdwEvent, void* pvParam)
    {
        bool result = true;
        uint num = 0u;
        TLogonLight* ptr = null;
        try
        {
            // pvParam is only tested for null; its contents are not read.
            ptr = (TLogonLight*)pvParam;
            if (ptr != null)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            if (result)
            {
                if (pdwEvent != null)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            if (result)
            {
                // The event word is read as int and handled as uint so the bit mask applies to all
                // 32 bits.
                num = (uint)(*(int*)pdwEvent);
                // E.g. an event of 0x0801 is written back as 0x0001; a word without bit 0x800 is
                // not written at all.
                if ((num & 0x800u) != 0)
                {
                    if ((num & 0x800u) != 0)
                    {
                        num ^= 0x800u;
                    }
                    *(int*)pdwEvent = (int)num;
                }
            }
        }
        catch
        {
            // Any exception, including a fault reading pdwEvent, reports false instead of
            // propagating.
            result = false;
        }

        // True means both pointers were present and the event word was handled.
        return result;
    }
}
