// Stand-in for the MSVC standard library internals that the std:: container code of the native
// core called: iterator bookkeeping, tree node links and stream copies, in MSVC's 32-bit layout.
// The structs are opaque native blocks sized from the offsets that the code uses.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct NodeValue { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Container_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ConstIteratorStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IteratorWrapBase { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IteratorWrapAux { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct IteratorLink { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct SetValueAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct NativeValue { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ListNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct NodeAllocatorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct AuxContainerAllocator { }

	/// <summary>Tree of int keys: iterator proxy at 0, comparator at 8, head node at 24, size at 28.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct OrderedSet
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iterator { }
	}

	internal struct _Tree_nod
	{
		/// <summary>Left at 0, parent at 4, right at 8, value at 12, color at 44, isnil at 45.</summary>
		[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct _Node { }
	}

	internal struct _List_nod
	{
		/// <summary>List node: next at 0, previous at 4, value at 8.</summary>
		[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Node { }
	}

	/// <summary>List of socket pointers: iterator proxy at 0, allocator at 16, head node at 20.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct MapContainer
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MapConstIterator { }
	}
}

internal partial class Module1
{
	/// <summary>Iterator base: container proxy at 0; a proxy holds its container at 0.</summary>
	internal unsafe static void InitIteratorBase(std._Iterator_base_aux* _This)
	{
		*(int*)_This = 0;
	}

	internal unsafe static void ResetSetIterator(std.ConstIteratorStorage* _This)
	{
		*(int*)_This = 0;
	}

	internal unsafe static void SetIteratorContainer(std._Iterator_base_aux* _This, std._Container_base_aux* _Cont)
	{
		*(int*)_This = _Cont == null ? 0 : *(int*)_Cont;
	}

	internal unsafe static bool IsIteratorValid(std._Iterator_base_aux* _This)
	{
		return *(int*)_This != 0;
	}

	/// <summary>The container that the iterator's proxy names.</summary>
	internal unsafe static void* GetIteratorContainer(std._Iterator_base_aux* _This)
	{
		return (void*)(*(int*)(*(int*)_This));
	}

	internal static void _invalid_parameter_noinfo()
	{
		throw new System.ArgumentException("invalid parameter");
	}

	/// <summary>The root slot: the parent link of the head node.</summary>
	internal unsafe static int* GetRootSlot(std.OrderedSet* _This)
	{
		return (int*)(*(int*)((int)_This + 24) + 4);
	}

	internal unsafe static sbyte* GetIsNil(std._Tree_nod._Node* _Pnode)
	{
		return (sbyte*)((int)_Pnode + 45);
	}

	internal unsafe static int* GetLeftSlot(std._Tree_nod._Node* _Pnode)
	{
		return (int*)_Pnode;
	}

	internal unsafe static int* GetParentSlot(std._Tree_nod._Node* _Pnode)
	{
		return (int*)((int)_Pnode + 4);
	}

	internal unsafe static int* GetRightSlot(std._Tree_nod._Node* _Pnode)
	{
		return (int*)((int)_Pnode + 8);
	}

	internal unsafe static int* GetSetNodeKeyPtr(std._Tree_nod._Node* _Pnode)
	{
		return (int*)((int)_Pnode + 12);
	}

	internal unsafe static bool CompareIntLess(std.IteratorLink* _This, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	internal unsafe static std._Tree_nod._Node* FindSetMin(std._Tree_nod._Node* _Pnode)
	{
		while (*GetIsNil((std._Tree_nod._Node*)(*GetLeftSlot(_Pnode))) == 0)
			_Pnode = (std._Tree_nod._Node*)(*GetLeftSlot(_Pnode));
		return _Pnode;
	}

	internal unsafe static int* GetNextNodeSlot(std._List_nod._Node* _Pnode)
	{
		return (int*)_Pnode;
	}

	internal unsafe static void* AllocatePlacement(uint _Count, void* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std._List_nod._Node* AllocateListNodes(uint _Count, std._List_nod._Node* _Hint)
	{
		return (std._List_nod._Node*)malloc(_Count * 12u);
	}

	/// <summary>Streams are copied as their 28 raw bytes; closing one clears it.</summary>
	internal unsafe static void AssignStream(std.ExceptionMessage* _This, std.ExceptionMessage* _Right)
	{
		memcpy(_This, _Right, 28u);
	}

	internal unsafe static void CloseStream(std.ExceptionMessage* _This)
	{
		memset(_This, 0, 28u);
	}

	internal unsafe static void AssignBaseIteratorState(std.BaseIteratorState* _This, std.BaseIteratorState* _Right)
	{
		*(int*)_This = *(int*)_Right;
	}
}
