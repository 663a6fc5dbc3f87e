/*
 * Supplies the low-level helpers that Module1's unmanaged list, vector and tree code calls on
 * native memory. Most members reinterpret one block pointer as another typed view, pass a pointer
 * through unchanged, or read the pointer stored at the start of a holder. Storage comes from
 * AllocateElements and goes back through DeallocateElements with the same 72-byte element size,
 * while two-dimensional point buffers go to bentleyAllocator_free with a byte size computed from
 * the count. The element-graphics callbacks and the equality, swap and max-size helpers return
 * fixed answers and ignore their arguments.
 */
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Bentley;
using Bentley.DgnPlatform;
using SelreNo;
using LBIM.Product;
using LBIM.GeometryModelResource;
using LBIM.GeometryPrimitiveResource;

internal partial class Module1
{
    /// <summary>
    /// Native release entry point that takes the block and its size in bytes; in this class only
    /// FreePoint2dBuffer calls it, and it converts a point count to bytes first.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void bentleyAllocator_free(void* p0, ulong p1);

    /// <summary>
    /// Native copy from the second handle into the first, returning the destination;
    /// AssignElementHandle clears the destination before it calls this.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity()]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe ElementHandle* CopyElementHandle(ElementHandle* p0, ElementHandle* p1);

    /// <summary>
    /// Reinterprets a node as the pointer-sized slot at its offset 0, so a caller can read or write
    /// the link stored there without declaring another type.
    /// </summary>
    internal static unsafe RuntimeSupport.bdo** AsNodePointerPointer(RuntimeSupport.bdo* _Pnode)
    {
        return (RuntimeSupport.bdo**)_Pnode;
    }

    /// <summary>
    /// The allocator argument c is ignored, and only the pointer and count reach
    /// DeallocateElements, so the same call frees a whole run of nodes or a single one.
    /// </summary>
    internal static unsafe void DeallocateNodes(RuntimeSupport.bem* c, RuntimeSupport.bdo* _Ptr, ulong _Count)
    {
        // All node and buffer blocks here use a 72-byte element size, and the free must use the
        // same size as the matching AllocateElements allocation.
        Module1.DeallocateElements((void*)_Ptr, _Count, 72UL);
    }

    /// <summary>
    /// The cast adds no offset, so the allocator view starts at the same address as the header it
    /// came from.
    /// </summary>
    internal static unsafe RuntimeSupport.bem* AsListBase(RuntimeSupport.bdq* c)
    {
        return (RuntimeSupport.bem*)c;
    }

    /// <summary>
    /// Stores the node pointer returned by tnf(c) into the first pointer slot of c, so the header
    /// refers to whatever tnf produces for that same header.
    /// </summary>
    internal static unsafe void InitializeHead(RuntimeSupport.bdq* c)
    {
        *(RuntimeSupport.bdo**)c = Module1.tnf(c);
    }

    /// <summary>
    /// Reads the node pointer at offset 0 of the header; SetHeadNode and SetListHead write this
    /// same slot.
    /// </summary>
    internal static unsafe RuntimeSupport.bdx* GetHeadNode(RuntimeSupport.bev* c)
    {
        return *(RuntimeSupport.bdx**)c;
    }

    internal static unsafe RuntimeSupport.bex* AsListIteratorBase(RuntimeSupport.bew* c)
    {
        return (RuntimeSupport.bex*)c;
    }

    /// <summary>
    /// Same address under another type: a bex is read as bek here and as bel in AsListNodeLink, so
    /// all three views share offset 0.
    /// </summary>
    internal static unsafe RuntimeSupport.bek* AsListNodeBase(RuntimeSupport.bex* c)
    {
        return (RuntimeSupport.bek*)c;
    }

    internal static unsafe RuntimeSupport.bel* AsListNodeLink(RuntimeSupport.bex* c)
    {
        return (RuntimeSupport.bel*)c;
    }

    /// <summary>
    /// Hands the header to tnp through its bev view and returns c so calls can be chained;
    /// ResetListAlt takes the same types but calls trg instead.
    /// </summary>
    internal static unsafe RuntimeSupport.bcn* ResetList(RuntimeSupport.bcn* c)
    {
        Module1.tnp((RuntimeSupport.bev*)c);
        return c;
    }

    /// <summary>
    /// Writes only the node pointer into offset 0 of c; _Plist is not read.
    /// </summary>
    internal static unsafe RuntimeSupport.bcn* SetListHead(RuntimeSupport.bcn* c, RuntimeSupport.bdx* _Pnode, RuntimeSupport.bek* _Plist)
    {
        *(RuntimeSupport.bdx**)c = _Pnode;
        return c;
    }

    internal static unsafe RuntimeSupport.bdx** AsNodeLinkPointer(RuntimeSupport.bdx* _Pnode)
    {
        return (RuntimeSupport.bdx**)_Pnode;
    }

    /// <summary>
    /// Frees the run through DeallocateElements at 72 bytes per element, the same size
    /// AllocateListBuffer and AllocateListNodes used; c is not read.
    /// </summary>
    internal static unsafe void DeallocateListNodes(RuntimeSupport.bey* c, RuntimeSupport.bdx* _Ptr, ulong _Count)
    {
        Module1.DeallocateElements((void*)_Ptr, _Count, 72UL);
    }

    internal static unsafe RuntimeSupport.bdx** AsNodeHandle(RuntimeSupport.bdl* c)
    {
        return (RuntimeSupport.bdx**)c;
    }

    /// <summary>
    /// Reads the node pointer stored at offset 0 of c and returns the address 8 bytes past it, the
    /// second pointer slot of that node; if c holds 4096, the result is 4104.
    /// </summary>
    internal static unsafe RuntimeSupport.bdx** GetNextLink(RuntimeSupport.bcz* c)
    {
        return (RuntimeSupport.bdx**)(*(long*)c + 8L);
    }

    /// <summary>
    /// Same read as GetNextLink but 16 bytes on, the third pointer slot of the node; with 4096
    /// stored at c the result is 4112.
    /// </summary>
    internal static unsafe RuntimeSupport.bdx** GetPreviousLink(RuntimeSupport.bcz* c)
    {
        return (RuntimeSupport.bdx**)(*(long*)c + 16L);
    }

    internal static unsafe RuntimeSupport.bem* AsBaseBlock(RuntimeSupport.bea* c)
    {
        return (RuntimeSupport.bem*)c;
    }

    /// <summary>
    /// Vector storage is freed at the same 72-byte element size as node storage, so a buffer from
    /// AllocateVectorBuffer or AllocateBlockBuffer can come back here.
    /// </summary>
    internal static unsafe void DeallocateVectorBuffer(RuntimeSupport.bfa* c, RuntimeSupport.bdo* _Ptr, ulong _Count)
    {
        Module1.DeallocateElements((void*)_Ptr, _Count, 72UL);
    }

    /// <summary>
    /// Uses the same 8-byte step as GetNextLink, applied to the block whose address is held at
    /// offset 0 of c.
    /// </summary>
    internal static unsafe RuntimeSupport.bdo** GetVectorBegin(RuntimeSupport.bdc* c)
    {
        return (RuntimeSupport.bdo**)(*(long*)c + 8L);
    }

    /// <summary>
    /// Returns the slot 16 bytes into that pointed-to block; together with GetVectorBegin it gives
    /// the two adjacent pointer slots after offset 0.
    /// </summary>
    internal static unsafe RuntimeSupport.bdo** GetVectorEnd(RuntimeSupport.bdc* c)
    {
        return (RuntimeSupport.bdo**)(*(long*)c + 16L);
    }

    /// <summary>
    /// Same single write as SetListHead, typed for the bev view; _Plist is not used and c is
    /// returned for chaining.
    /// </summary>
    internal static unsafe RuntimeSupport.bev* SetHeadNode(RuntimeSupport.bev* c, RuntimeSupport.bdx* _Pnode, RuntimeSupport.bek* _Plist)
    {
        *(RuntimeSupport.bdx**)c = _Pnode;
        return c;
    }

    /// <summary>
    /// The true flag is forwarded unchanged to AllocateElements along with the count, and c is not
    /// read.
    /// </summary>
    internal static unsafe RuntimeSupport.bdx* AllocateListNodes(RuntimeSupport.bel* c, ulong _Count)
    {
        // Allocates _Count elements of 72 bytes each. The matching release goes through
        // DeallocateElements with the same 72.
        return (RuntimeSupport.bdx*)Module1.AllocateElements(_Count, 72UL, true);
    }

    internal static unsafe RuntimeSupport.bek* AsListHandle(RuntimeSupport.bdl* c)
    {
        return (RuntimeSupport.bek*)c;
    }

    /// <summary>
    /// Same 72-byte allocation as AllocateListNodes, typed as a vector buffer; release it through
    /// DeallocateVectorBuffer or DeallocateNodes, which free at the same size.
    /// </summary>
    internal static unsafe RuntimeSupport.bdo* AllocateVectorBuffer(RuntimeSupport.bem* c, ulong _Count)
    {
        return (RuntimeSupport.bdo*)Module1.AllocateElements(_Count, 72UL, true);
    }

    internal static unsafe RuntimeSupport.bex* AsListIteratorLink(RuntimeSupport.bew* c)
    {
        return (RuntimeSupport.bex*)c;
    }

    internal static unsafe RuntimeSupport.bek* AsListNodeHandle(RuntimeSupport.bex* c)
    {
        return (RuntimeSupport.bek*)c;
    }

    /// <summary>
    /// Allocation for the bey view, released through DeallocateListNodes.
    /// </summary>
    internal static unsafe RuntimeSupport.bdx* AllocateListBuffer(RuntimeSupport.bey* c, ulong _Count)
    {
        return (RuntimeSupport.bdx*)Module1.AllocateElements(_Count, 72UL, true);
    }

    /// <summary>
    /// Allocation for the bfa view, matched by DeallocateVectorBuffer on release.
    /// </summary>
    internal static unsafe RuntimeSupport.bdo* AllocateBlockBuffer(RuntimeSupport.bfa* c, ulong _Count)
    {
        return (RuntimeSupport.bdo*)Module1.AllocateElements(_Count, 72UL, true);
    }

    /// <summary>
    /// Returns its argument unchanged; identity helpers like this let a pointer pass through a
    /// typed step with no conversion or copy.
    /// </summary>
    internal static unsafe RuntimeSupport.bdb* Identity(RuntimeSupport.bdb* _Val)
    {
        return _Val;
    }

    internal static unsafe RuntimeSupport.bdx** IdentityNodePointer(RuntimeSupport.bdx** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releasing a plain pointer needs no work; the storage itself is freed separately through
    /// DeallocateElements.
    /// </summary>
    internal static unsafe void ReleaseListPointer(RuntimeSupport.bel* c, RuntimeSupport.bdx** _Ptr)
    {
    }

    internal static unsafe RuntimeSupport.bdo** IdentityVectorPointer(RuntimeSupport.bdo** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Has an empty body like ReleaseListPointer; calling it leaves both *_Ptr and the storage it
    /// points to untouched.
    /// </summary>
    internal static unsafe void ReleaseVectorPointer(RuntimeSupport.bem* c, RuntimeSupport.bdo** _Ptr)
    {
    }

    /// <summary>
    /// Reinterprets the value as the bu view that IsLessThan compares; no offset is applied.
    /// </summary>
    internal static unsafe RuntimeSupport.bu* AsUnsignedBase(RuntimeSupport.bdb* _Val)
    {
        return (RuntimeSupport.bu*)_Val;
    }

    internal static unsafe RuntimeSupport.bez* IdentityIterator(RuntimeSupport.bez* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the pointer held at d into the slot _Ptr; a null destination makes the call do
    /// nothing, and d is read only when _Ptr is non-null. c is not used.
    /// </summary>
    internal static unsafe void CopyListPointer(RuntimeSupport.bel* c, RuntimeSupport.bdx** _Ptr, RuntimeSupport.bdx** d)
    {
        if (_Ptr != null)
        {
            *_Ptr = *d;
        }
    }

    /// <summary>
    /// Same null-guarded copy as CopyListPointer, for bdo pointer slots.
    /// </summary>
    internal static unsafe void CopyVectorPointer(RuntimeSupport.bem* c, RuntimeSupport.bdo** _Ptr, RuntimeSupport.bdo** d)
    {
        if (_Ptr != null)
        {
            *_Ptr = *d;
        }
    }

    /// <summary>
    /// True only when mpi returns a negative value, so keys for which mpi gives zero are not less
    /// than each other in either order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThan(RuntimeSupport.bdc* c, RuntimeSupport.bu* _Left, RuntimeSupport.bu* _Right)
    {
        return Module1.mpi(_Left, _Right) < 0;
    }

    /// <summary>
    /// Cast with no offset; AsHeadHandleAlt gives the same hl view starting from a bdz.
    /// </summary>
    internal static unsafe RuntimeSupport.hl* AsHeadHandle(RuntimeSupport.bdq* c)
    {
        return (RuntimeSupport.hl*)c;
    }

    internal static unsafe RuntimeSupport.hl* AsHeadHandleAlt(RuntimeSupport.bdz* c)
    {
        return (RuntimeSupport.hl*)c;
    }

    internal static unsafe SLBFloor** IdentityFloorPointer(SLBFloor** _Arg)
    {
        return _Arg;
    }

    internal static unsafe RuntimeSupport.OpaqueBlock40B* IdentityNode(RuntimeSupport.OpaqueBlock40B* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ELBIMCustomParamType* IdentityCustomParam(ELBIMCustomParamType* _Arg)
    {
        return _Arg;
    }

    internal static unsafe a.wa* IdentityWa(a.wa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe RuntimeSupport.bfg* IdentityBfg(RuntimeSupport.bfg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe RuntimeSupport.bcy* IdentityCy(RuntimeSupport.bcy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Empty like the other Release helpers; the storage is released separately through the
    /// deallocation helpers.
    /// </summary>
    internal static unsafe void ReleaseListPointerAlt(RuntimeSupport.bey* _Al, RuntimeSupport.bdx** _Ptr)
    {
    }

    internal static unsafe RuntimeSupport.bdm* IdentityDm(RuntimeSupport.bdm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseBlockPointer(RuntimeSupport.bfa* _Al, RuntimeSupport.bdo** _Ptr)
    {
    }

    internal static unsafe RuntimeSupport.bdx** IdentityNodePointerAlt(RuntimeSupport.bdx** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Null-guarded like CopyListPointer: nothing is written, and c is not read, when _Ptr is null.
    /// </summary>
    internal static unsafe void CopyListPointerAlt(RuntimeSupport.bey* _Al, RuntimeSupport.bdx** _Ptr, RuntimeSupport.bdx** c)
    {
        if (_Ptr != null)
        {
            *_Ptr = *c;
        }
    }

    internal static unsafe RuntimeSupport.bdo** IdentityVectorPointerAlt(RuntimeSupport.bdo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyBlockPointer(RuntimeSupport.bfa* _Al, RuntimeSupport.bdo** _Ptr, RuntimeSupport.bdo** c)
    {
        if (_Ptr != null)
        {
            *_Ptr = *c;
        }
    }

    /// <summary>
    /// Returns the allocator itself, so asking for a copy hands back the same address.
    /// </summary>
    internal static unsafe RuntimeSupport.bel* IdentityListAlloc(RuntimeSupport.bel* c)
    {
        return c;
    }

    internal static unsafe RuntimeSupport.bem* IdentityVectorAlloc(RuntimeSupport.bem* c)
    {
        return c;
    }

    internal static unsafe RuntimeSupport.bey* IdentityListBufferAlloc(RuntimeSupport.bey* c)
    {
        return c;
    }

    internal static unsafe RuntimeSupport.bfa* IdentityBlockAlloc(RuntimeSupport.bfa* c)
    {
        return c;
    }

    internal static unsafe void ReleaseListPointerTwo(RuntimeSupport.bey* c, RuntimeSupport.bdx** _Ptr)
    {
    }

    internal static unsafe void ReleaseBlockPointerTwo(RuntimeSupport.bfa* c, RuntimeSupport.bdo** _Ptr)
    {
    }

    internal static unsafe void CopyListPointerTwo(RuntimeSupport.bey* c, RuntimeSupport.bdx** _Ptr, RuntimeSupport.bdx** d)
    {
        if (_Ptr != null)
        {
            *_Ptr = *d;
        }
    }

    internal static unsafe void CopyBlockPointerTwo(RuntimeSupport.bfa* c, RuntimeSupport.bdo** _Ptr, RuntimeSupport.bdo** d)
    {
        if (_Ptr != null)
        {
            *_Ptr = *d;
        }
    }

    /// <summary>
    /// Runs trg on the bev view of c and returns c; ResetListAlt calls the same trg on a bcn.
    /// </summary>
    internal static unsafe RuntimeSupport.bdy* ResetNodeLinks(RuntimeSupport.bdy* c)
    {
        Module1.trg((RuntimeSupport.bev*)c);
        return c;
    }

    internal static unsafe RuntimeSupport.bdm* AsMapHandle(RuntimeSupport.bdl* c)
    {
        return (RuntimeSupport.bdm*)c;
    }

    /// <summary>
    /// Frees exactly one 72-byte element, the count-of-one case of DeallocateListNodes; the pointer
    /// has to come from a 72-byte allocation.
    /// </summary>
    internal static unsafe void DeallocateSingleNode(RuntimeSupport.bdl* c, RuntimeSupport.bdx* _Pnode)
    {
        Module1.DeallocateElements((void*)_Pnode, 1UL, 72UL);
    }

    /// <summary>
    /// Treats the iterator's own address as the value, so the value has to begin at offset 0 of the
    /// slot.
    /// </summary>
    internal static unsafe ELBIMCustomParamType* AsCustomParamFromIterator(RuntimeSupport.bcz* c, RuntimeSupport.bez* _Val)
    {
        return (ELBIMCustomParamType*)_Val;
    }

    /// <summary>
    /// Hands c to trh through its bdn view; ResetTreeHeadAlt does the same from a bco.
    /// </summary>
    internal static unsafe RuntimeSupport.bda* ResetTreeHead(RuntimeSupport.bda* c)
    {
        Module1.trh((RuntimeSupport.bdn*)c);
        return c;
    }

    /// <summary>
    /// Single-element free for bdo blocks, at the same 72 bytes as DeallocateSingleNode.
    /// </summary>
    internal static unsafe void DeallocateSingleBlock(RuntimeSupport.bdq* c, RuntimeSupport.bdo* _Pnode)
    {
        Module1.DeallocateElements((void*)_Pnode, 1UL, 72UL);
    }

    /// <summary>
    /// Compares only the first 4 bytes of each value as signed ints: values starting with 3 and 7
    /// give true for (3, 7) and false for (7, 3) and (3, 3).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanCustomParam(RuntimeSupport.bdm* c, ELBIMCustomParamType* _Left, ELBIMCustomParamType* _Right)
    {
        return *(int*)_Left < *(int*)_Right;
    }

    internal static unsafe RuntimeSupport.bdm* AsMapIteratorBase(RuntimeSupport.bew* c)
    {
        return (RuntimeSupport.bdm*)c;
    }

    internal static unsafe RuntimeSupport.bcn* ResetListAlt(RuntimeSupport.bcn* c)
    {
        Module1.trg((RuntimeSupport.bev*)c);
        return c;
    }

    internal static unsafe RuntimeSupport.bco* ResetTreeHeadAlt(RuntimeSupport.bco* c)
    {
        Module1.trh((RuntimeSupport.bdn*)c);
        return c;
    }

    /// <summary>
    /// Passes the destination and the source to tsp to build the value in place; a null destination
    /// skips the call, and c is not consulted.
    /// </summary>
    internal static unsafe void InsertAtPosition(RuntimeSupport.bem* c, RuntimeSupport.bdb* _Ptr, RuntimeSupport.OpaqueBlock40B* d)
    {
        if (_Ptr != null)
        {
            Module1.tsp(_Ptr, d);
        }
    }

    internal static unsafe RuntimeSupport.bdb* IdentityBase(RuntimeSupport.bdb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe RuntimeSupport.bez* IdentityIteratorAlt(RuntimeSupport.bez* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same null-guarded pattern as InsertAtPosition, but for iterator slots, which go through tsr.
    /// </summary>
    internal static unsafe void InsertListAtPosition(RuntimeSupport.bel* c, RuntimeSupport.bez* _Ptr, RuntimeSupport.bcy* d)
    {
        if (_Ptr != null)
        {
            Module1.tsr(_Ptr, d);
        }
    }

    internal static unsafe ELBIMCustomParamType* AsCustomParamFromValue(RuntimeSupport.bez* _Val)
    {
        return (ELBIMCustomParamType*)_Val;
    }

    /// <summary>
    /// Returns a fixed ceiling that does not depend on c; each GetMaxSize variant in this class
    /// returns this same constant, so changing one alone would let the list, vector and allocator
    /// limits disagree.
    /// </summary>
    internal static unsafe ulong GetMaxSizeList(RuntimeSupport.bcz* c)
    {
        return 256204778801521550UL;
    }

    internal static unsafe ulong GetMaxSizeVector(RuntimeSupport.bdc* c)
    {
        return 256204778801521550UL;
    }

    /// <summary>
    /// The _Nil argument only selects this overload; neither it nor c is read.
    /// </summary>
    internal static unsafe ulong GetMaxSizeListAlloc(RuntimeSupport.bel* c, RuntimeSupport._Nil A_0)
    {
        return 256204778801521550UL;
    }

    internal static unsafe RuntimeSupport.bel* AsListAllocHandle(RuntimeSupport.bdl* c)
    {
        return (RuntimeSupport.bel*)c;
    }

    internal static unsafe ulong GetMaxSizeVectorAlloc(RuntimeSupport.bem* c, RuntimeSupport._Nil A_0)
    {
        return 256204778801521550UL;
    }

    internal static unsafe RuntimeSupport.bem* AsVectorAllocHandle(RuntimeSupport.bdq* c)
    {
        return (RuntimeSupport.bem*)c;
    }

    internal static unsafe RuntimeSupport.bel* AsListNodeAllocHandle(RuntimeSupport.bex* c)
    {
        return (RuntimeSupport.bel*)c;
    }

    internal static unsafe ulong GetMaxSizeListBuffer(RuntimeSupport.bey* _Al)
    {
        return 256204778801521550UL;
    }

    internal static unsafe RuntimeSupport.bem* AsVectorBlockHandle(RuntimeSupport.bea* c)
    {
        return (RuntimeSupport.bem*)c;
    }

    internal static unsafe ulong GetMaxSizeBlock(RuntimeSupport.bfa* _Al)
    {
        return 256204778801521550UL;
    }

    internal static unsafe ulong GetMaxSizeListBufferAlt(RuntimeSupport.bey* c)
    {
        return 256204778801521550UL;
    }

    internal static unsafe ulong GetMaxSizeBlockAlt(RuntimeSupport.bfa* c)
    {
        return 256204778801521550UL;
    }

    /// <summary>
    /// Forwards to tsp like InsertAtPosition, with the bfa allocator unused.
    /// </summary>
    internal static unsafe void InsertBlockAtPosition(RuntimeSupport.bfa* _Al, RuntimeSupport.bdb* _Ptr, RuntimeSupport.OpaqueBlock40B* c)
    {
        if (_Ptr != null)
        {
            Module1.tsp(_Ptr, c);
        }
    }

    /// <summary>
    /// Returns _Node and ignores the third argument, so the container and the extra value have no
    /// effect on the result.
    /// </summary>
    internal static unsafe RuntimeSupport.bdo* ReturnNodeHint(RuntimeSupport.bdc* c, RuntimeSupport.bdo* _Node, RuntimeSupport.bdb* __unnamed001)
    {
        return _Node;
    }

    internal static unsafe RuntimeSupport.bda* IdentityTree(RuntimeSupport.bda* _Arg)
    {
        return _Arg;
    }

    internal static unsafe RuntimeSupport.bda* IdentityTreeAlt(RuntimeSupport.bda* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// List counterpart of ReturnNodeHint: the node comes back unchanged.
    /// </summary>
    internal static unsafe RuntimeSupport.bdx* ReturnListNodeHint(RuntimeSupport.bcz* c, RuntimeSupport.bdx* _Node, RuntimeSupport.bez* __unnamed001)
    {
        return _Node;
    }

    internal static unsafe RuntimeSupport.bdy* IdentityNodeList(RuntimeSupport.bdy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe RuntimeSupport.bdy* IdentityNodeListAlt(RuntimeSupport.bdy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same as InsertListAtPosition; the allocator _Al is not read.
    /// </summary>
    internal static unsafe void InsertListAtPositionAlt(RuntimeSupport.bey* _Al, RuntimeSupport.bez* _Ptr, RuntimeSupport.bcy* c)
    {
        if (_Ptr != null)
        {
            Module1.tsr(_Ptr, c);
        }
    }

    /// <summary>
    /// Same null-guarded tsp call as InsertBlockAtPosition.
    /// </summary>
    internal static unsafe void InsertBlockAtPositionAlt(RuntimeSupport.bfa* c, RuntimeSupport.bdb* _Ptr, RuntimeSupport.OpaqueBlock40B* d)
    {
        if (_Ptr != null)
        {
            Module1.tsp(_Ptr, d);
        }
    }

    /// <summary>
    /// Third copy of the tsr forwarder, for callers holding a bey.
    /// </summary>
    internal static unsafe void InsertListAtPositionTwo(RuntimeSupport.bey* c, RuntimeSupport.bez* _Ptr, RuntimeSupport.bcy* d)
    {
        if (_Ptr != null)
        {
            Module1.tsr(_Ptr, d);
        }
    }

    internal static unsafe SLBFloor** IdentityFloorPointerAlt(SLBFloor** _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** IdentityCharPointer(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Self-assignment returns at once: without this check ClearElementHandle would empty the
    /// source as well, and the copy would then read a handle that had just been cleared.
    /// </summary>
    internal static unsafe ElementHandle* AssignElementHandle(ElementHandle* c, ElementHandle* from)
    {
        if (c == from)
        {
            return c;
        }

        // The destination is cleared, then filled by the native copy, and the pointer
        // CopyElementHandle returns is passed back to the caller.
        Module1.ClearElementHandle(c);
        return Module1.CopyElementHandle(c, from);
    }

    /// <summary>
    /// Fixed answers for an element-graphics processor: face materials and line styles are
    /// declined, wireframe and curved output are requested, and polyface output follows the flag
    /// given.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanProcessFaceMaterial(IElementGraphicsProcessor* c)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanProcessLineStyle(IElementGraphicsProcessor* c, ILineStyle* lsStyle)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WantsWireframe(IElementGraphicsProcessor* c)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WantsPolyfaceOutput(IElementGraphicsProcessor* c, [MarshalAs(UnmanagedType.U1)] bool isPolyface)
    {
        // Echoes the caller's flag, so polyface output is wanted exactly when isPolyface is true.
        return isPolyface;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WantsCurvedOutput(IElementGraphicsProcessor* c, [MarshalAs(UnmanagedType.U1)] bool isCurved)
    {
        // Returns true whatever isCurved is; CanProcessCurvedDirect below gives the opposite
        // answer for the CLB processor.
        return true;
    }

    /// <summary>
    /// This hook has an empty body, as do ApplyTransform, the two Activate hooks and EndElement, so
    /// no per-element state is kept between calls.
    /// </summary>
    internal static unsafe void BeginElement(IElementGraphicsProcessor* c, ViewContext* context)
    {
    }

    internal static unsafe void ApplyTransform(IElementGraphicsProcessor* c, Transform* trans)
    {
    }

    internal static unsafe void ActivateMaterialSymbology(IElementGraphicsProcessor* c, ElemMatSymb* matSymb)
    {
    }

    internal static unsafe void ActivateDisplayParams(IElementGraphicsProcessor* c, ElemDisplayParams* displayParams)
    {
    }

    /// <summary>
    /// Text reports SUCCESS, while each of the geometry callbacks below returns ERROR; the text
    /// argument is not read.
    /// </summary>
    internal static unsafe BentleyStatus ProcessTextString(IElementGraphicsProcessor* c, TextString* text)
    {
        return BentleyStatus.SUCCESS;
    }

    internal static unsafe BentleyStatus ProcessCurvePrimitive(IElementGraphicsProcessor* c, ICurvePrimitive* curve, [MarshalAs(UnmanagedType.U1)] bool isClosed, [MarshalAs(UnmanagedType.U1)] bool isFilled)
    {
        // Returns ERROR without reading curve, isClosed or isFilled.
        return BentleyStatus.ERROR;
    }

    internal static unsafe BentleyStatus ProcessCurveVector(IElementGraphicsProcessor* c, CurveVector* curves, [MarshalAs(UnmanagedType.U1)] bool isFilled)
    {
        return BentleyStatus.ERROR;
    }

    internal static unsafe BentleyStatus ProcessSolidPrimitive(IElementGraphicsProcessor* c, ISolidPrimitive* primitive)
    {
        return BentleyStatus.ERROR;
    }

    internal static unsafe BentleyStatus ProcessBsplineSurface(IElementGraphicsProcessor* c, MSBsplineSurface* surface)
    {
        return BentleyStatus.ERROR;
    }

    internal static unsafe BentleyStatus ProcessSolidKernelEntity(IElementGraphicsProcessor* c, ISolidKernelEntity* entity, IFaceMaterialAttachments* attachments)
    {
        return BentleyStatus.ERROR;
    }

    internal static unsafe BentleyStatus ProcessPolyfaceQuery(IElementGraphicsProcessor* c, PolyfaceQuery* meshData, [MarshalAs(UnmanagedType.U1)] bool isFilled)
    {
        return BentleyStatus.ERROR;
    }

    /// <summary>
    /// Returns a null pointer, so no facet options are supplied from here.
    /// </summary>
    internal static unsafe IFacetOptions* GetFacetOptions(IElementGraphicsProcessor* c)
    {
        return null;
    }

    internal static unsafe DrawPurpose GetDrawPurpose(IElementGraphicsProcessor* c)
    {
        return (DrawPurpose)26;
    }

    internal static unsafe void EndElement(IElementGraphicsProcessor* c, ViewContext* context)
    {
    }

    /// <summary>
    /// Returns true whatever isPolyface is, unlike WantsPolyfaceOutput, which passes its flag
    /// through.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanProcessPolyfaceDirect(CLBElementGraphicsProcessor* c, [MarshalAs(UnmanagedType.U1)] bool isPolyface)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanProcessCurvedDirect(CLBElementGraphicsProcessor* c, [MarshalAs(UnmanagedType.U1)] bool isCurved)
    {
        return false;
    }

    /// <summary>
    /// Reads the moniker pointer stored at offset 0 of c; GetDgnDocumentMonikerValue reads the same
    /// slot from a bfv holder.
    /// </summary>
    internal static unsafe DgnDocumentMoniker* AsDgnDocumentMoniker(Bentley.adc* c)
    {
        return *(DgnDocumentMoniker**)c;
    }

    /// <summary>
    /// Reads the facet-options pointer at offset 0 without changing ownership;
    /// GetFacetOptionsValueAlt does the same read.
    /// </summary>
    internal static unsafe IFacetOptions* GetFacetOptionsValue(Bentley.bfr* c)
    {
        return *(IFacetOptions**)c;
    }

    internal static unsafe IFacetOptions* GetFacetOptionsValueAlt(Bentley.bfr* c)
    {
        return *(IFacetOptions**)c;
    }

    /// <summary>
    /// Sets the held pointer to null without releasing what it pointed to, and returns c.
    /// </summary>
    internal static unsafe Bentley.bfr* ClearFacetOptionsHandle(Bentley.bfr* c)
    {
        *(IFacetOptions**)c = null;
        return c;
    }

    /// <summary>
    /// Plain reads of offset 0: this and GetPolyfaceVisitorAlt return the same visitor pointer.
    /// </summary>
    internal static unsafe PolyfaceVisitor* GetPolyfaceVisitor(Bentley.bfs* c)
    {
        return *(PolyfaceVisitor**)c;
    }

    internal static unsafe PolyfaceVisitor* GetPolyfaceVisitorAlt(Bentley.bfs* c)
    {
        return *(PolyfaceVisitor**)c;
    }

    internal static unsafe Bentley.aas* GetCurvePrimitiveHandle(Bentley.Bstdcxx.bft* c)
    {
        return *(Bentley.aas**)c;
    }

    internal static unsafe Bentley.aan* IdentityPoint2dBuffer(Bentley.aan* c)
    {
        return c;
    }

    internal static unsafe PolyfaceHeader* GetPolyfaceHeader(Bentley.aaq* c)
    {
        return *(PolyfaceHeader**)c;
    }

    internal static unsafe PolyfaceHeader* GetPolyfaceHeaderAlt(Bentley.aaq* c)
    {
        return *(PolyfaceHeader**)c;
    }

    internal static unsafe ICurvePrimitive* GetCurvePrimitive(Bentley.aas* c)
    {
        return *(ICurvePrimitive**)c;
    }

    /// <summary>
    /// Exchanges the two held pointers through a temporary; swapping a handle with itself leaves it
    /// unchanged.
    /// </summary>
    internal static unsafe void SwapFacetOptions(Bentley.bfr* c, Bentley.bfr* rhs)
    {
        IFacetOptions* iFacetOptionsPtr1 = *(IFacetOptions**)c;
        *(IFacetOptions**)c = *(IFacetOptions**)rhs;
        *(IFacetOptions**)rhs = iFacetOptionsPtr1;
    }

    /// <summary>
    /// Moves rhs's pointer into c and nulls rhs, so only c holds it afterwards; c's earlier pointer
    /// is overwritten, not released here. Moving a handle onto itself leaves it null, because the
    /// clear comes after the copy.
    /// </summary>
    internal static unsafe Bentley.bfr* MoveFacetOptions(Bentley.bfr* c, Bentley.bfr* rhs)
    {
        *(IFacetOptions**)c = *(IFacetOptions**)rhs;
        *(IFacetOptions**)rhs = null;
        return c;
    }

    internal static unsafe Bentley.aas* ReturnCurveHandle(Bentley.Bstdcxx.bft* c, Bentley.aas* __ptr)
    {
        return __ptr;
    }

    internal static unsafe DPoint2d* GetPoint2dPointer(Bentley.Bstdcxx.aam* c)
    {
        return *(DPoint2d**)c;
    }

    /// <summary>
    /// Converts the element count to bytes at 16 per DPoint2d before freeing, so _Size 10 frees 160
    /// bytes; c is not used.
    /// </summary>
    internal static unsafe void FreePoint2dBuffer(Bentley.aan* c, DPoint2d* _Ptr, ulong _Size)
    {
        Module1.bentleyAllocator_free((void*)_Ptr, _Size * 16UL);
    }

    internal static unsafe DPoint2d* ReturnPoint2dPointer(Bentley.Bstdcxx.aam* c, DPoint2d* __ptr)
    {
        return __ptr;
    }

    /// <summary>
    /// A_0 is an element index, and C# pointer arithmetic scales it by the DPoint3d size, so index
    /// 2 is two whole points past the start; nothing here checks it against the buffer length.
    /// </summary>
    internal static unsafe DPoint3d* GetPoint3dAt(Bentley.Bstdcxx.adu* c, ulong A_0)
    {
        return *(DPoint3d**)c + A_0;
    }

    internal static unsafe DPoint2d* GetPoint2dAt(Bentley.Bstdcxx.aam* c, ulong A_0)
    {
        // Same indexing for DPoint2d, where each step is 16 bytes: index 3 lands 48 bytes past the
        // start.
        return *(DPoint2d**)c + A_0;
    }

    internal static unsafe int* GetIntAt(Bentley.Bstdcxx.bfu* c, ulong A_0)
    {
        // Index steps are 4 bytes each: A_0 = 3 gives the stored int pointer plus 12 bytes.
        return *(int**)c + A_0;
    }

    internal static unsafe Bentley.adc* GetDgnDocumentMonikerAt(Bentley.Bstdcxx.bfv* c, ulong A_0)
    {
        // Works on the stored address as a raw long, so the index is scaled by hand at 8 bytes per
        // slot: A_0 = 3 gives the stored address plus 24.
        return (Bentley.adc*)(*(long*)c + (long)(A_0 * 8UL));
    }

    internal static double AbsoluteValue(int _Left)
    {
        // Converts to double before taking the magnitude, so int.MinValue gives 2147483648.0
        // instead of the OverflowException that Math.Abs(int) throws.
        return System.Math.Abs((double)_Left);
    }

    /// <summary>
    /// Each IsEqual helper in this class returns false for every pair, a pointer compared with
    /// itself included, while the AlwaysEqual helpers further down return true; neither group reads
    /// its arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualKt(RuntimeSupport.kt* _Left, RuntimeSupport.kt* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualKw(RuntimeSupport.kw* _Left, RuntimeSupport.kw* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualKz(RuntimeSupport.kz* _Left, RuntimeSupport.kz* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLc(RuntimeSupport.lc* _Left, RuntimeSupport.lc* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLf(RuntimeSupport.lf* _Left, RuntimeSupport.lf* _Right)
    {
        return false;
    }

    internal static unsafe CLBIMVisualPolyFaceMesh* IdentityVisualPolyFaceMesh(CLBIMVisualPolyFaceMesh* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLi(RuntimeSupport.li* _Left, RuntimeSupport.li* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLl(RuntimeSupport.ll* _Left, RuntimeSupport.ll* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLo(RuntimeSupport.lo* _Left, RuntimeSupport.lo* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLr(RuntimeSupport.lr* _Left, RuntimeSupport.lr* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLu(RuntimeSupport.lu* _Left, RuntimeSupport.lu* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualLx(RuntimeSupport.lx* _Left, RuntimeSupport.lx* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualMa(RuntimeSupport.ma* _Left, RuntimeSupport.ma* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualMd(RuntimeSupport.md* _Left, RuntimeSupport.md* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualMj(RuntimeSupport.mj* _Left, RuntimeSupport.mj* _Right)
    {
        return false;
    }

    internal static unsafe int* IdentityIntPointer(int* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Null-guarded int copy: *d is read and written to *_Ptr only when _Ptr is non-null;
    /// CopyIntPointerAlt repeats it.
    /// </summary>
    internal static unsafe void CopyIntPointer(RuntimeSupport.jf* c, int* _Ptr, int* d)
    {
        if (_Ptr != null)
        {
            *_Ptr = *d;
        }
    }

    internal static unsafe void CopyIntPointerAlt(RuntimeSupport.jf* c, int* _Ptr, int* d)
    {
        if (_Ptr != null)
        {
            *_Ptr = *d;
        }
    }

    /// <summary>
    /// Returns false like the other IsEqual helpers, for the NativeValueMg type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualMg(RuntimeSupport.NativeValueMg* _Left, RuntimeSupport.NativeValueMg* _Right)
    {
        return false;
    }

    internal static unsafe RuntimeSupport.ja* IdentityJa(RuntimeSupport.ja* _Val)
    {
        return _Val;
    }

    internal static unsafe CLBIMPosition* IdentityPosition(CLBIMPosition* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyPositions(CLBIMPosition* _First, ulong _Count, RuntimeSupport.NativePositionAllocator* _Al)
    {
        // Forwards the start, count and allocator unchanged to tyk, adding a default-initialized
        // cm as the fourth argument.
        Module1.tyk(_First, _Count, _Al, default(RuntimeSupport.cm));
    }

    internal static unsafe Bentley.bfr* IdentityFacetOptionsHandle(Bentley.bfr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Each Swap helper in this class has an empty body, so both values stay as they were after a
    /// call.
    /// </summary>
    internal static unsafe void SwapKt(RuntimeSupport.kt* _Left, RuntimeSupport.kt* _Right)
    {
    }

    internal static unsafe void SwapKw(RuntimeSupport.kw* _Left, RuntimeSupport.kw* _Right)
    {
    }

    internal static unsafe void SwapKz(RuntimeSupport.kz* _Left, RuntimeSupport.kz* _Right)
    {
    }

    internal static unsafe void SwapLc(RuntimeSupport.lc* _Left, RuntimeSupport.lc* _Right)
    {
    }

    internal static unsafe void SwapLf(RuntimeSupport.lf* _Left, RuntimeSupport.lf* _Right)
    {
    }

    internal static unsafe void SwapLi(RuntimeSupport.li* _Left, RuntimeSupport.li* _Right)
    {
    }

    internal static unsafe void SwapLl(RuntimeSupport.ll* _Left, RuntimeSupport.ll* _Right)
    {
    }

    internal static unsafe void SwapLo(RuntimeSupport.lo* _Left, RuntimeSupport.lo* _Right)
    {
    }

    internal static unsafe void SwapLr(RuntimeSupport.lr* _Left, RuntimeSupport.lr* _Right)
    {
    }

    internal static unsafe void SwapLu(RuntimeSupport.lu* _Left, RuntimeSupport.lu* _Right)
    {
    }

    internal static unsafe void SwapLx(RuntimeSupport.lx* _Left, RuntimeSupport.lx* _Right)
    {
    }

    internal static unsafe void SwapMa(RuntimeSupport.ma* _Left, RuntimeSupport.ma* _Right)
    {
    }

    internal static unsafe void SwapMd(RuntimeSupport.md* _Left, RuntimeSupport.md* _Right)
    {
    }

    internal static unsafe void SwapMg(RuntimeSupport.NativeValueMg* _Left, RuntimeSupport.NativeValueMg* _Right)
    {
    }

    internal static unsafe void SwapMj(RuntimeSupport.mj* _Left, RuntimeSupport.mj* _Right)
    {
    }

    internal static unsafe IFacetOptions** IdentityFacetOptionsPointer(IFacetOptions** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Bentley.adc* GetDgnDocumentMonikerValue(Bentley.Bstdcxx.bfv* c)
    {
        return *(Bentley.adc**)c;
    }

    internal static unsafe int* GetIntValue(Bentley.Bstdcxx.bfu* c)
    {
        return *(int**)c;
    }

    /// <summary>
    /// Empty body; point storage is freed through FreePoint2dBuffer, which needs the element count.
    /// </summary>
    internal static unsafe void ReleasePoint2dBuffer(Bentley.aan* c, DPoint2d* _Ptr)
    {
    }

    /// <summary>
    /// Returns the first-point pointer; GetPoint3dAt adds an index to this same value.
    /// </summary>
    internal static unsafe DPoint3d* GetPoint3dBegin(Bentley.Bstdcxx.adu* c)
    {
        return *(DPoint3d**)c;
    }

    /// <summary>
    /// Returns __ptr unchanged and ignores c.
    /// </summary>
    internal static unsafe Bentley.adc* ReturnDgnDocumentMoniker(Bentley.Bstdcxx.bfv* c, Bentley.adc* __ptr)
    {
        return __ptr;
    }

    internal static unsafe int* ReturnIntPointer(Bentley.Bstdcxx.bfu* c, int* __ptr)
    {
        return __ptr;
    }

    internal static unsafe DPoint3d* ReturnPoint3dPointer(Bentley.Bstdcxx.adu* c, DPoint3d* __ptr)
    {
        return __ptr;
    }

    internal static unsafe double* IdentityDoublePointer(double* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns true without reading either pointer, the constant opposite of IsEqualKt.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualKt(RuntimeSupport.kt* _Left, RuntimeSupport.kt* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualKw(RuntimeSupport.kw* _Left, RuntimeSupport.kw* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualKz(RuntimeSupport.kz* _Left, RuntimeSupport.kz* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLc(RuntimeSupport.lc* _Left, RuntimeSupport.lc* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLf(RuntimeSupport.lf* _Left, RuntimeSupport.lf* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLi(RuntimeSupport.li* _Left, RuntimeSupport.li* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLl(RuntimeSupport.ll* _Left, RuntimeSupport.ll* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLo(RuntimeSupport.lo* _Left, RuntimeSupport.lo* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLr(RuntimeSupport.lr* _Left, RuntimeSupport.lr* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLu(RuntimeSupport.lu* _Left, RuntimeSupport.lu* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualLx(RuntimeSupport.lx* _Left, RuntimeSupport.lx* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualMa(RuntimeSupport.ma* _Left, RuntimeSupport.ma* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualMd(RuntimeSupport.md* _Left, RuntimeSupport.md* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualMj(RuntimeSupport.mj* _Left, RuntimeSupport.mj* _Right)
    {
        return true;
    }

    /// <summary>
    /// Same passthrough as IdentityIntPointer.
    /// </summary>
    internal static unsafe int* IdentityIntPointerAlt(int* _Arg)
    {
        return _Arg;
    }
}
