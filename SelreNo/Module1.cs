/*
 * Gathers low-level helpers over native memory: copies of a single pointer-sized word, fixed-size
 * allocation and release, growth arithmetic for string buffers, and accessors that read a node
 * pointer from an iterator's first 64-bit word and add a fixed offset to reach the node's value.
 * Many helpers treat their argument as a block whose first word is a pointer, so their copies and
 * comparisons touch only that word. Allocation helpers pair by element size and count: AllocNodes
 * and AllocAllocNodes hand out 24-byte elements that DeallocNodes or DeallocAllocNodes must free
 * with the same count, and AllocChars pairs with FreeCharBuffer. One element-type sorter is
 * created lazily by GetElementTypeSorter, kept in elementTypeSorterInstance, used by
 * ScanElementRef and torn down by ReleaseElementTypeSorter; cachedBuffer is likewise shared static
 * state, cleared by FreeCachedBuffer.
 */
using Bentley;
using Bentley.Bstdcxx;
using Bentley.DgnPlatform;
using BinaryCodec;
using SelreNo;
using RuntimeSupport;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Replaces only the first 8 bytes of self with the value uds computes from source's first 8
	/// bytes, and returns self so calls can be chained.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe BitMaskHolder* CopyBitMask(BitMaskHolder* self, BitMaskHolder* source)
	{
		*(long*)self = uds(*(long*)source);
		return self;
	}

	/// <summary>
	/// CopyWString and CopyFileName both reinterpret their arguments as xg and pass them to mzn, so
	/// the two types share one copy routine.
	/// </summary>
	internal static unsafe WString* CopyWString(WString* self, WString* other)
	{
		mzn((xg*)self, (xg*)other);
		return self;
	}

	internal static unsafe BeFileName* CopyFileName(BeFileName* self, BeFileName* other)
	{
		mzn((xg*)self, (xg*)other);
		return self;
	}

	/// <summary>
	/// The first int of the stream is zeroed before mxc runs, so mxc starts from a cleared field
	/// rather than whatever the memory held.
	/// </summary>
	internal static unsafe void InitByteStream(ByteStream* self, byte* data, uint size)
	{
		*(int*)self = 0;
		mxc((ByteStream*)self, data, size);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe BeFile* AssignFile(BeFile* self, BeFile* other)
	{
		return self;
	}

	internal static unsafe CDgnDataManager* GetDataManagerRef(CDgnDataManager* self)
	{
		return self;
	}

	internal static unsafe void ReleaseDataManager(CDgnDataManager* self)
	{
	}

	/// <summary>
	/// Frees the 1-byte cachedBuffer and then nulls it, so a second call finds null and does
	/// nothing.
	/// </summary>
	internal static unsafe void FreeCachedBuffer()
	{
		if (cachedBuffer != null)
		{
			delete((void*)cachedBuffer, 1uL);
			cachedBuffer = null;
		}
	}

	/// <summary>
	/// Bit 0 of flags alone decides whether the 1-byte block is freed; with flags 0 the call just
	/// returns self. No teardown runs before the free.
	/// </summary>
	internal static unsafe void* DeleteDataManager(CDgnDataManager* self, uint flags)
	{
		if (((byte)flags & 1) != 0)
		{
			delete((void*)self, 1uL);
		}
		return self;
	}

	/// <summary>
	/// Walks up through parents. It returns null when pDgnModel or its parent is null, or when the
	/// parent is a Reference. It returns pDgnModel when the grandparent is a Reference, and
	/// otherwise repeats from the parent. Example: for A with parent B and grandparent C, neither a
	/// Reference, the call recurses with B; if B's grandparent is a Reference, B is the result.
	/// </summary>
	internal static unsafe DgnModelRef* FindRootModelRef(CDgnDataManager* self, DgnModelRef* pDgnModel)
	{
		if (pDgnModel == null)
		{
			return null;
		}
		DgnModelRef* dgnModelRef = GetParentModelRef((DgnModelRef*)pDgnModel);
		if (dgnModelRef == null)
		{
			return null;
		}
		if (DgnModelRefType.Reference == GetModelRefType((DgnModelRef*)dgnModelRef))
		{
			return null;
		}
		DgnModelRef* dgnModelRef2 = GetParentModelRef((DgnModelRef*)dgnModelRef);
		if (DgnModelRefType.Reference == GetModelRefType((DgnModelRef*)dgnModelRef2))
		{
			return pDgnModel;
		}
		return FindRootModelRef(self, dgnModelRef);
	}

	/// <summary>
	/// GetStringData and GetStringBuffer both read the string object's first 64-bit word as its
	/// character pointer.
	/// </summary>
	internal static unsafe char* GetStringData(xg* self)
	{
		return (char*)*(long*)self;
	}

	internal static unsafe char* GetStringBuffer(xg* self)
	{
		return (char*)*(long*)self;
	}

	internal static unsafe void ResetString(xg* self)
	{
		mzp((xg*)self, (char*)null);
	}

	internal static unsafe aax* ToStringRef(aax* self)
	{
		return self;
	}

	/// <summary>
	/// Copies only the first 64-bit word, the node pointer, from the iterator into result.
	/// </summary>
	internal static unsafe abi* CopyIteratorValue(xx* self, abi* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// GetNullAllocRef and GetNullAllocRefAlt return the same allocator null-ref buffer, cast to
	/// different header types.
	/// </summary>
	internal static unsafe CodecKey* GetNullAllocRef()
	{
		return (CodecKey*)bentleyAllocator_getNullRefBuffer();
	}

	/// <summary>
	/// The header is taken to sit 24 bytes before the character pointer held in the first word. For
	/// example, data at 1048 gives a header at 1024.
	/// </summary>
	internal static unsafe CodecGroup* GetStringHeader(xg* self)
	{
		return (CodecGroup*)(*(long*)self - 24L);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aax* AssignStringRef(aax* self, aax* other)
	{
		return self;
	}

	internal static unsafe CodecHeader* GetNullAllocRefAlt()
	{
		return (CodecHeader*)bentleyAllocator_getNullRefBuffer();
	}

	/// <summary>
	/// Takes the same 24-byte step back as GetStringHeader, for the xh string type.
	/// </summary>
	internal static unsafe CodecIndex* GetStringHeaderAlt(xh* self)
	{
		return (CodecIndex*)(*(long*)self - 24L);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aaz* AssignAllocRef(aaz* self, aaz* other)
	{
		return self;
	}

	/// <summary>
	/// Stores only the node pointer; _Plist is not kept. InitWiNode, InitAid, InitAhk, InitAin,
	/// InitAhq and InitAhj follow the same pattern.
	/// </summary>
	internal static unsafe abi* InitIteratorNode(abi* self, acm* _Pnode, acn* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe acm** GetNodeHandle(aco* self)
	{
		return (acm**)self;
	}

	internal static unsafe acn* GetListHandle(aco* self)
	{
		return (acn*)self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe ze* AssignZe(ze* self, ze* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe zo* AssignZo(zo* self, zo* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aaa* AssignAaa(aaa* self, aaa* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aad* AssignAad(aad* self, aad* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aaf* AssignAaf(aaf* self, aaf* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aah* AssignAah(aah* self, aah* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aaj* AssignAaj(aaj* self, aaj* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aal* AssignAal(aal* self, aal* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aan* AssignAan(aan* self, aan* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aav* AssignAav(aav* self, aav* other)
	{
		return self;
	}

	/// <summary>
	/// Passes start 0 and count ulong.MaxValue to myu; CopyBu passes the same pair.
	/// </summary>
	internal static unsafe bu* CopyRange(bu* self, bu* _Right)
	{
		return myu((bu*)self, (bu*)_Right, 0uL, ulong.MaxValue);
	}

	internal static unsafe acn* ToListHandle(adj* self)
	{
		return (acn*)self;
	}

	internal static unsafe wi* InitWiNode(wi* self, acm* _Pnode, acn* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe acd* AssignAcd(acd* self, acd* other)
	{
		return self;
	}

	internal static unsafe void ReleaseSlot(ulong* _Ptr)
	{
	}

	/// <summary>
	/// Writes the 64-bit value only when _Ptr is non-null, so a null target is a silent no-op,
	/// while _Val is read without a check.
	/// </summary>
	internal static unsafe void CopySlot(ulong* _Ptr, ulong* _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal static unsafe acm* GetWiNode(wi* self)
	{
		return (acm*)*(long*)self;
	}

	internal static unsafe acm** GetNodeSlot(acm* _Pnode)
	{
		return (acm**)_Pnode;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe zf* AssignZf(zf* self, zf* other)
	{
		return self;
	}

	internal static unsafe void ReleaseAecSlot(aec* self, CodecGroup* _Ptr)
	{
	}

	internal static unsafe void ReleaseBuffer(CodecGroup* self)
	{
	}

	internal static unsafe aax* ReturnStringRef(xg* self, aax* result)
	{
		return result;
	}

	/// <summary>
	/// Returns the smaller value. On a tie __y is returned, which equals __x anyway. Example:
	/// MinSize(5, 3) gives 3.
	/// </summary>
	internal static ulong MinSize(ulong __x, ulong __y)
	{
		ulong result;
		if (__x >= __y)
		{
			result = __y;
		}
		else
		{
			result = __x;
		}
		return result;
	}

	/// <summary>
	/// The size counts 2-byte chars, so it is doubled into bytes. Pass the same count that was
	/// given to AllocChars; for example, 10 chars frees 20 bytes.
	/// </summary>
	internal static unsafe void FreeCharBuffer(aax* self, char* _Ptr, ulong _Size)
	{
		bentleyAllocator_free((void*)_Ptr, _Size * 2uL);
	}

	internal static unsafe aaz* ReturnAllocRef(xh* self, aaz* result)
	{
		return result;
	}

	internal static unsafe sbyte* GetSignedData(xh* self)
	{
		return (sbyte*)*(long*)self;
	}

	internal static unsafe bu* CopyRangeOffset(bu* self, ulong _Off, bu* _Right)
	{
		return nak((bu*)self, _Off, (bu*)_Right, 0uL, ulong.MaxValue);
	}

	internal static unsafe acm** GetNodeSlotPtr(acm* _Pnode)
	{
		return (acm**)_Pnode;
	}

	/// <summary>
	/// Returns a fixed cap. GetNilMaxSize, GetMaxAllocSize and GetMaxAllocSizeAlt return the same
	/// constant.
	/// </summary>
	internal static unsafe ulong GetMaxSize(xx* self)
	{
		return 768614336404564650uL;
	}

	/// <summary>
	/// _Count is used directly as a byte count, unlike AllocChars, which doubles it.
	/// </summary>
	internal static unsafe sbyte* AllocBytes(aaz* self, ulong _Count)
	{
		return (sbyte*)bentleyAllocator_malloc(_Count);
	}

	internal static unsafe ulong GetNilMaxSize(aek* self, _Nil nil)
	{
		return 768614336404564650uL;
	}

	internal static unsafe aek* GetIteratorBase(aco* self)
	{
		return (aek*)self;
	}

	internal static unsafe aek* GetIteratorBaseAlt(adj* self)
	{
		return (aek*)self;
	}

	internal static unsafe ulong GetMaxAllocSize(aen* _Al)
	{
		return 768614336404564650uL;
	}

	internal static unsafe ulong GetMaxAllocSizeAlt(aen* self)
	{
		return 768614336404564650uL;
	}

	/// <summary>
	/// Fixed caps for the xh and xg string types; the xg cap is the smaller of the two.
	/// </summary>
	internal static unsafe ulong GetMaxStringSize(xh* self)
	{
		return 18446744073709551590uL;
	}

	internal static unsafe ulong GetMaxStringSizeWide(xg* self)
	{
		return 9223372036854775794uL;
	}

	/// <summary>
	/// Grows size by 1656/1024, close to 1.62x, then takes the larger of that and size+8, so small
	/// sizes still grow (size 0 gives 8). The result never goes below minimum. Splitting size into
	/// its low 10 bits and the rest delays the overflow that size*1656 would hit. Example: size
	/// 1000 gives 1656000&gt;&gt;10 = 1617; 1008 &lt;= 1617, so 1617 is chosen, and with minimum
	/// 2000 the result is 2000.
	/// </summary>
	internal static unsafe ulong ComputeGrowth(xg* self, ulong size, ulong minimum)
	{
		ulong num = ((size & 1023UL) * 1656UL >> 10) + (size >> 10) * 1656UL;
		size += 8UL;
		ulong num2;
		if (size <= num)
		{
			num2 = num;
		}
		else
		{
			num2 = size;
		}
		ulong result;
		if (num2 >= minimum)
		{
			result = num2;
		}
		else
		{
			result = minimum;
		}
		return result;
	}

	internal static unsafe aec* AssignAecFromAax(aec* self, aax* other)
	{
		return self;
	}

	internal static unsafe SLBFloor** GetFloorRef(SLBFloor** _Arg)
	{
		return _Arg;
	}

	internal static unsafe ulong* GetUlongRef(ulong* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Nodes here are 24-byte elements. The count must match the one given to AllocNodes or
	/// AllocAllocNodes.
	/// </summary>
	internal static unsafe void DeallocNodes(aek* self, acm* _Ptr, ulong _Count)
	{
		DeallocateElements((void*)_Ptr, _Count, 24uL);
	}

	internal static unsafe aek* GetIteratorBaseTwo(aco* self)
	{
		return (aek*)self;
	}

	internal static unsafe ulong GetMaxStringLength(aax* self)
	{
		return 9223372036854775807uL;
	}

	/// <summary>
	/// Copies 2 bytes under the same rule as CopySlot: nothing is written when _Ptr is null.
	/// </summary>
	internal static unsafe void AssignChar(aax* self, char* _Ptr, char* _Val)
	{
		if (_Ptr != null)
		{
			*(short*)_Ptr = *(short*)_Val;
		}
	}

	/// <summary>
	/// Doubles _Count into bytes because each char takes 2 bytes. Free the block with
	/// FreeCharBuffer, using the same count.
	/// </summary>
	internal static unsafe char* AllocChars(aax* self, ulong _Count)
	{
		return (char*)bentleyAllocator_malloc(_Count * 2uL);
	}

	internal static unsafe ulong GetMaxAllocCount(aaz* self)
	{
		return unchecked((ulong)(-1L));
	}

	/// <summary>
	/// Copies 1 byte under the same null-target rule as CopySlot.
	/// </summary>
	internal static unsafe void AssignByte(aaz* self, sbyte* _Ptr, sbyte* _Val)
	{
		if (_Ptr != null)
		{
			*(sbyte*)_Ptr = *(sbyte*)_Val;
		}
	}

	internal static unsafe aek* GetIteratorBaseThree(adj* self)
	{
		return (aek*)self;
	}

	/// <summary>
	/// Allocates _Count 24-byte nodes. Release them through DeallocNodes or DeallocAllocNodes with
	/// the same count.
	/// </summary>
	internal static unsafe acm* AllocNodes(aek* self, ulong _Count)
	{
		return (acm*)AllocateElements(_Count, 24uL, true);
	}

	internal static unsafe void DeallocAllocNodes(aen* self, acm* _Ptr, ulong _Count)
	{
		DeallocateElements((void*)_Ptr, _Count, 24uL);
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe adf* AssignAdf(adf* self, adf* other)
	{
		return self;
	}

	internal static unsafe acm* AllocAllocNodes(aen* self, ulong _Count)
	{
		return (acm*)AllocateElements(_Count, 24uL, true);
	}

	/// <summary>
	/// Applies the same growth step as ComputeGrowth but without the minimum clamp. Example: size
	/// 2048 gives 0 + 2*1656 = 3312, which beats 2056.
	/// </summary>
	internal static unsafe ulong ComputeStringGrowth(ulong __size, xg* __unnamed001)
	{
		ulong num = ((__size & 1023UL) * 1656UL >> 10) + (__size >> 10) * 1656UL;
		__size += 8UL;
		ulong result;
		if (__size <= num)
		{
			result = num;
		}
		else
		{
			result = __size;
		}
		return result;
	}

	internal static unsafe SLBFloor** GetFloorRefAlt(SLBFloor** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// CopyFloorRef, CopyNodeRef and their Alloc variants each copy one 64-bit pointer under the
	/// same non-null-target rule; they differ only in pointer and allocator types.
	/// </summary>
	internal static unsafe void CopyFloorRef(aek* self, SLBFloor** _Ptr, SLBFloor** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe acm** GetNodeRef(acm** _Val)
	{
		return _Val;
	}

	internal static unsafe void CopyNodeRef(aek* self, acm** _Ptr, acm** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aeg* AssignAeg(aeg* self, aeg* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aeh* AssignAeh(aeh* self, aeh* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aei* AssignAei(aei* self, aei* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe aej* AssignAej(aej* self, aej* other)
	{
		return self;
	}

	internal static unsafe void CopyFloorRefAlloc(aen* _Al, SLBFloor** _Ptr, SLBFloor** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe acm** GetNodeRefAlt(acm** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopyNodeRefAlloc(aen* _Al, acm** _Ptr, acm** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe void CopyFloorRefAllocAlt(aen* self, SLBFloor** _Ptr, SLBFloor** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	internal static unsafe void CopyNodeRefAllocAlt(aen* self, acm** _Ptr, acm** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe BentleyRefBase* AssignAee(BentleyRefBase* self, BentleyRefBase* other)
	{
		return self;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe BentleyRefCounter* AssignAef(BentleyRefCounter* self, BentleyRefCounter* other)
	{
		return self;
	}

	/// <summary>
	/// Null names sort before non-null ones (~0 is -1), and two nulls compare equal. Two non-null
	/// names compare by length with y's length first, so longer names sort ahead. Example: x "ab"
	/// and y "abcd" give 4.CompareTo(2) = 1, which places x after y. Equal lengths give 0 whatever
	/// the text.
	/// </summary>
	internal static int CompareByPropertyName(SCalculatedProperty x, SCalculatedProperty y)
	{
		int result;
		if (x.propertyName == null)
		{
			result = 0;
			if (y.propertyName != null)
			{
				result = ~result;
			}
		}
		else if (y.propertyName == null)
		{
			result = 1;
		}
		else
		{
			int length = y.propertyName.Length;
			result = length.CompareTo(x.propertyName.Length);
		}
		return result;
	}

	internal static unsafe _Container_base0* GetContainerBase(_Iterator_base0* self)
	{
		return null;
	}

	internal static unsafe NativeStringView* GetCsRef(NativeStringView* self)
	{
		return self;
	}

	/// <summary>
	/// Forwards to InitElementHandle2 and returns self so construction can be chained.
	/// </summary>
	internal static unsafe ElementHandle* InitElementHandle(ElementHandle* self, ElementRefBase* elRef, DgnModelRef* modelRef)
	{
		InitElementHandle2((ElementHandle*)self, (ElementRefBase*)elRef, (DgnModelRef*)modelRef);
		return self;
	}

	internal static unsafe CElementTypeSorter* GetElementTypeSorter()
	{
		if (elementTypeSorterInstance == null)
		{
			CElementTypeSorter* memory = (CElementTypeSorter*)@new(80uL);
			// constructed stays false only if the constructor call throws; the finally block then
			// frees the raw 80 bytes so a failed construction leaks nothing, and
			// elementTypeSorterInstance stays null.
			bool constructed = false;
			CElementTypeSorter* instance;
			try
			{
				if (memory != null)
				{
					instance = ConstructElementTypeSorter(memory);
					constructed = true;
				}
				else
				{
					instance = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)memory, 80uL);
				}
			}
			elementTypeSorterInstance = instance;
		}
		return elementTypeSorterInstance;
	}

	/// <summary>
	/// Runs the sorter's teardown and then frees its 80 bytes. elementTypeSorterInstance is
	/// cleared even when it was already null, so calling this twice does no harm.
	/// </summary>
	internal static unsafe void ReleaseElementTypeSorter()
	{
		CElementTypeSorter* instance = elementTypeSorterInstance;
		if (elementTypeSorterInstance != null)
		{
			DestructElementTypeSorter(elementTypeSorterInstance);
			delete((void*)instance, 80uL);
		}
		elementTypeSorterInstance = null;
	}

	/// <summary>
	/// Always runs the sorter teardown; bit 0 of flags only decides whether its 80 bytes are also
	/// freed. Unlike ReleaseElementTypeSorter, it leaves elementTypeSorterInstance untouched.
	/// </summary>
	internal static unsafe void* DeleteElementTypeSorter(CElementTypeSorter* self, uint flags)
	{
		DestructElementTypeSorter((CElementTypeSorter*)self);
		if (((byte)flags & 1) != 0)
		{
			delete((void*)self, 80uL);
		}
		return self;
	}

	internal static unsafe void DestroyAic(OpaqueBlock64B* self)
	{
		nee((aic*)self);
	}

	internal static unsafe ahw* GetSorterBase(CElementTypeSorter* self)
	{
		return (ahw*)self;
	}

	/// <summary>
	/// Fetches the sorter through GetElementTypeSorter on each call. The first scan therefore
	/// creates it, and a scan after ReleaseElementTypeSorter creates a fresh one.
	/// </summary>
	internal static unsafe int ScanElementRef(ElementRefBase* elRef, void* arg, ScanCriteria* pSC)
	{
		return SortElementRef(GetElementTypeSorter(), (ElementRefBase*)elRef, arg, (ScanCriteria*)pSC);
	}

	/// <summary>
	/// Iterator equality compares only the first 64-bit word, the node pointer. AreEqualAhj,
	/// AreEqualAhk and AreEqualAhp work the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreEqualCn(cn* self, cn* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe SElementPropertyInfo* GetPropertyInfoPtr(aib* self)
	{
		return (SElementPropertyInfo*)*(long*)self;
	}

	/// <summary>
	/// The value sits 16 bytes into the node that the iterator's first word points at.
	/// GetAhqValueRefAlt, GetAhoValueRef and GetAhpValueRef use the same offset.
	/// </summary>
	internal static unsafe ahz* GetAhqValueRef(ahq* self)
	{
		return (ahz*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualAhp(ahp* self, ahp* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// ngf fills result, and the same pointer is returned for direct use by the caller.
	/// </summary>
	internal static unsafe ahq* InsertKeyValue(aic* self, ahq* result, bu* _Keyval)
	{
		ngf((aic*)self, (ahq*)result, (bu*)_Keyval);
		return result;
	}

	/// <summary>
	/// Values in these nodes start 32 bytes in. GetAidValueRefAlt, GetSuValueRef, GetAhkValueRef,
	/// GetAhjAia and the Jw accessors use the same 32-byte step.
	/// </summary>
	internal static unsafe aia* GetAidValueRef(aid* self)
	{
		return (aia*)(*(long*)self + 32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreEqualAhj(ahj* self, ahj* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe aid* CopyAieToAid(aie* self, aid* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe aib* CopyAifToAib(OpaqueBlock24_30* self, aib* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe void DestroyAif(OpaqueBlock24_30* self)
	{
		ngz((OpaqueBlock24_30*)self);
	}

	internal static unsafe OpaqueBlock56A* GetSuValueRef(su* self)
	{
		return (OpaqueBlock56A*)(*(long*)self + 32L);
	}

	internal static unsafe su* CopyEfToSu(ef* self, su* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe ahf* CopyFxToAhf(OpaqueBlock24_38* self, ahf* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualAhk(ahk* self, ahk* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreEqualAhk(ahk* self, ahk* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe aig* GetAhkValueRef(ahk* self)
	{
		return (aig*)(*(long*)self + 32L);
	}

	internal static unsafe ahk* CopyAhlToAhk(ahl* self, ahk* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Reinterprets both arguments as ahl and reuses AssignAhl, so the self-assignment guard there
	/// covers this path too.
	/// </summary>
	internal static unsafe ahy* AssignAhy(ahy* self, ahy* _Right)
	{
		AssignAhl((ahl*)self, (ahl*)_Right);
		return self;
	}

	internal static unsafe aig* GetAigRef(aig* _Val)
	{
		return _Val;
	}

	internal static unsafe OpaqueBlock56A* GetJwRef(OpaqueBlock56A* _Val)
	{
		return _Val;
	}

	internal static unsafe aia* GetAiaRef(aia* _Val)
	{
		return _Val;
	}

	internal static unsafe ahz* GetAhzRef(ahz* _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpCn(cn* self, cn* other)
	{
	}

	/// <summary>
	/// Stores only the element pointer; _Pvector is ignored. InitAib and InitAhn do the same.
	/// </summary>
	internal static unsafe ahf* InitAhf(ahf* self, bu* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe aim* GetAilValue(ail* self)
	{
		return (aim*)*(long*)self;
	}

	internal static unsafe aio* GetAinValue(ain* self)
	{
		return (aio*)*(long*)self;
	}

	internal static unsafe SElementPropertyInfo* GetAhnValue(ahn* self)
	{
		return (SElementPropertyInfo*)*(long*)self;
	}

	internal static unsafe aib* InitAib(aib* self, SElementPropertyInfo* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe SElementPropertyInfo** GetAipSlots(aip* self)
	{
		return (SElementPropertyInfo**)self;
	}

	internal static unsafe aiq* GetAipBase(aip* self)
	{
		return (aiq*)self;
	}

	internal static unsafe air* GetAipAir(aip* self)
	{
		return (air*)self;
	}

	internal static unsafe void DestroyAit(OpaqueBlock24_37* self)
	{
		nia((OpaqueBlock24_37*)self);
	}

	internal static unsafe ahz* GetAhqValueRefAlt(ahq* self)
	{
		return (ahz*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreEqualAhp(ahp* self, ahp* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal static unsafe ahq* CopyAiuToAhq(aiu* self, ahq* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Sets only the first float, to 0; the hash and key-equality arguments are not stored.
	/// </summary>
	internal static unsafe aiv* InitAivHash(aiv* self, ahh _Hasharg, ahg _Keyeqarg)
	{
		*(float*)self = 0f;
		return self;
	}

	internal static unsafe aia* GetAidValueRefAlt(aid* self)
	{
		return (aia*)(*(long*)self + 32L);
	}

	internal static unsafe aid* InitAid(aid* self, aim* _Pnode, aix* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe aim** GetAimSlots(aiy* self)
	{
		return (aim**)self;
	}

	internal static unsafe aix* GetAixBase(aiy* self)
	{
		return (aix*)self;
	}

	internal static unsafe hl* GetHlBase(aiy* self)
	{
		return (hl*)self;
	}

	/// <summary>
	/// Frees the single 80-byte element whose pointer is held in self's first word. FreeAimNode
	/// frees nodes of the same size when given the pointer directly.
	/// </summary>
	internal static unsafe void FreeAiy(aiy* self)
	{
		DeallocateElements((void*)*(long*)self, 1uL, 80uL);
	}

	/// <summary>
	/// GetAimRefPlus8 and GetAimRefPlus16 point 8 and 16 bytes past the address that GetAimRef
	/// returns from self's first word.
	/// </summary>
	internal static unsafe aim** GetAimRefPlus8(aie* self)
	{
		return (aim**)(*(long*)self + 8L);
	}

	internal static unsafe aim** GetAimRefPlus16(aie* self)
	{
		return (aim**)(*(long*)self + 16L);
	}

	internal static unsafe aim** GetAimRef(aie* self)
	{
		return (aim**)*(long*)self;
	}

	/// <summary>
	/// Stores the node pointer that nqn finds for _Keyval in result's first word. FindSu and
	/// FindAhk do the same with nqo and nqp.
	/// </summary>
	internal static unsafe aid* FindAid(aie* self, aid* result, bu* _Keyval)
	{
		*(long*)result = (long)nqn((aie*)self, (bu*)_Keyval);
		return result;
	}

	internal static unsafe aiw* GetAiwRef(aiw* self)
	{
		return self;
	}

	internal static unsafe void NoOpAif(OpaqueBlock24_30* self, SElementPropertyInfo* first, SElementPropertyInfo* last)
	{
	}

	internal static unsafe OpaqueBlock56A* GetSuJwRef(su* self)
	{
		return (OpaqueBlock56A*)(*(long*)self + 32L);
	}

	/// <summary>
	/// Elements here are 88 bytes, matching FreeHjNode.
	/// </summary>
	internal static unsafe void FreeHi(hi* self)
	{
		DeallocateElements((void*)*(long*)self, 1uL, 88uL);
	}

	internal static unsafe su* FindSu(ef* self, su* result, bu* _Keyval)
	{
		*(long*)result = (long)nqo((ef*)self, (bu*)_Keyval);
		return result;
	}

	internal static unsafe aig* GetAhkAigRef(ahk* self)
	{
		return (aig*)(*(long*)self + 32L);
	}

	internal static unsafe ahk* InitAhk(ahk* self, aio* _Pnode, aiz* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe aio** GetAjaSlots(aja* self)
	{
		return (aio**)self;
	}

	internal static unsafe aiz* GetAjaAiz(aja* self)
	{
		return (aiz*)self;
	}

	internal static unsafe hl* GetAjaHl(aja* self)
	{
		return (hl*)self;
	}

	/// <summary>
	/// Elements here are 256 bytes, matching FreeAjaNode.
	/// </summary>
	internal static unsafe void FreeAja(aja* self)
	{
		DeallocateElements((void*)*(long*)self, 1uL, 256uL);
	}

	internal static unsafe ahk* FindAhk(ahl* self, ahk* result, bu* _Keyval)
	{
		*(long*)result = (long)nqp((ahl*)self, (bu*)_Keyval);
		return result;
	}

	/// <summary>
	/// The guard stops self-assignment from running nkm on self before nqr reads from _Right, which
	/// would then be the same object.
	/// </summary>
	internal static unsafe ahl* AssignAhl(ahl* self, ahl* _Right)
	{
		if (self != _Right)
		{
			nkm((ahl*)self);
			ahl._Copy_tag in_Copy_tag = default(ahl._Copy_tag);
			nqr((ahl*)self, (ahl*)_Right, (ahl._Copy_tag)in_Copy_tag);
		}
		return self;
	}

	internal static unsafe bu* CopyBu(bu* self, bu* _Right)
	{
		return myu((bu*)self, (bu*)_Right, 0uL, ulong.MaxValue);
	}

	/// <summary>
	/// Frees one 72-byte element; FreeAjh uses the same size.
	/// </summary>
	internal static unsafe void FreeAjb(ajb* self)
	{
		DeallocateElements((void*)*(long*)self, 1uL, 72uL);
	}

	internal static unsafe ain* InitAin(ain* self, aio* _Pnode, aiz* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe aiq* GetAjcAiq(JoinCursor* self)
	{
		return (aiq*)self;
	}

	internal static unsafe air* GetAjcAir(JoinCursor* self)
	{
		return (air*)self;
	}

	internal static unsafe ahn* InitAhn(ahn* self, SElementPropertyInfo* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	/// <summary>
	/// Frees _Count 32-byte elements starting at _Ptr.
	/// </summary>
	internal static unsafe void FreeAirRange(air* self, SElementPropertyInfo* _Ptr, ulong _Count)
	{
		DeallocateElements((void*)_Ptr, _Count, 32uL);
	}

	internal static unsafe SElementPropertyInfo** GetAipSlotsAlt(aip* self)
	{
		return (SElementPropertyInfo**)self;
	}

	internal static unsafe void NoOpAip(aip* self)
	{
	}

	internal static unsafe ahz* GetAhoValueRef(aho* self)
	{
		return (ahz*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreEqualAhi(ahi* self, ahi* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal static unsafe ahq* InitAhq(ahq* self, ajf* _Pnode, ajg* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe ahz* GetAhpValueRef(ahp* self)
	{
		return (ahz*)(*(long*)self + 16L);
	}

	internal static unsafe ajf** GetAjhSlots(ajh* self)
	{
		return (ajf**)self;
	}

	internal static unsafe ajg* GetAjhAjg(ajh* self)
	{
		return (ajg*)self;
	}

	internal static unsafe void FreeAjh(ajh* self)
	{
		DeallocateElements((void*)*(long*)self, 1uL, 72uL);
	}

	internal static unsafe ajf** GetAjfRef(ajf* _Pnode)
	{
		return (ajf**)_Pnode;
	}

	internal static unsafe void DestroyAiu(aiu* self)
	{
		ngb((aiu*)self);
	}

	internal static unsafe float* GetAicFloat(aic* self)
	{
		return (float*)self;
	}

	/// <summary>
	/// Keys count as equal when mpi returns non-zero; the aiv instance itself is never read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreEqualAivKeys(aiv* self, bu* _Keyval1, bu* _Keyval2)
	{
		return mpi(_Keyval1, _Keyval2) != 0;
	}

	internal static unsafe ajk* GetAjjAjk(ajj* self)
	{
		return (ajk*)self;
	}

	internal static unsafe hl* GetAjjHl(ajj* self)
	{
		return (hl*)self;
	}

	internal static unsafe aix* GetAjkAix(ajk* self)
	{
		return (aix*)self;
	}

	internal static unsafe aia* GetAhjAia(ahj* self)
	{
		return (aia*)(*(long*)self + 32L);
	}

	internal static unsafe ahj* InitAhj(ahj* self, aim* _Pnode, aix* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Frees _Count 80-byte nodes, the same element size that FreeAiy and FreeAimNode use.
	/// </summary>
	internal static unsafe void FreeAjlRange(ajl* self, aim* _Ptr, ulong _Count)
	{
		DeallocateElements((void*)_Ptr, _Count, 80uL);
	}

	internal static unsafe aim** GetAimSlotsAlt(aiy* self)
	{
		return (aim**)self;
	}

	internal static unsafe ajl* GetAjlBase(aiy* self)
	{
		return (ajl*)self;
	}

	internal static unsafe void FreeAimNode(aiy* self, aim* _Pnode)
	{
		DeallocateElements((void*)_Pnode, 1uL, 80uL);
	}

	internal static unsafe aim** GetAimSlotPtr(aim* _Pnode)
	{
		return (aim**)_Pnode;
	}

	/// <summary>
	/// Reinterprets the value pointer in place as bu; GetBuFromAig does the same for aig.
	/// </summary>
	internal static unsafe bu* GetBuFromAia(aie* self, aia* _Val)
	{
		return (bu*)_Val;
	}

	/// <summary>
	/// Returns a fixed element-count cap for this container.
	/// </summary>
	internal static unsafe ulong GetMaxSizeAif(OpaqueBlock24_30* self)
	{
		return 576460752303423487uL;
	}

	internal static unsafe OpaqueBlock56A* GetSvJwRef(sv* self)
	{
		return (OpaqueBlock56A*)(*(long*)self + 32L);
	}

	internal static unsafe void FreeHjNode(hi* self, hj* _Pnode)
	{
		DeallocateElements((void*)_Pnode, 1uL, 88uL);
	}

	internal static unsafe ajn* GetAjmAjn(ajm* self)
	{
		return (ajn*)self;
	}

	internal static unsafe hl* GetAjmHl(ajm* self)
	{
		return (hl*)self;
	}

	internal static unsafe aiz* GetAjnAiz(ajn* self)
	{
		return (aiz*)self;
	}

	internal static unsafe aio** GetAjaSlotsAlt(aja* self)
	{
		return (aio**)self;
	}

	internal static unsafe ajo* GetAjaAjo(aja* self)
	{
		return (ajo*)self;
	}

	internal static unsafe ajo* GetAjaAjoAlt(aja* self)
	{
		return (ajo*)self;
	}

	internal static unsafe hl* GetAjaHlAlt(aja* self)
	{
		return (hl*)self;
	}

	internal static unsafe void FreeAjaNode(aja* self, aio* _Pnode)
	{
		DeallocateElements((void*)_Pnode, 1uL, 256uL);
	}

	internal static unsafe void NoOpAja(aja* self, ajo* _Al)
	{
	}

	internal static unsafe bu* GetBuFromAig(ahl* self, aig* _Val)
	{
		return (bu*)_Val;
	}
}
