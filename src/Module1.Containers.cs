using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	[SpecialName]
	internal unsafe static std.NodeValue* AssignNodeValue(std.NodeValue* _Left, std.NodeValue* _Right)
	{
		*(int*)_Left = *(int*)_Right;
		// Copies the leading int, then assigns the stream member at offset 4 through AssignStream
		// rather than by a raw copy.
		AssignStream((std.ExceptionMessage*)((int)_Left + 4), (std.ExceptionMessage*)((int)_Right + 4));
		return (std.NodeValue*)_Left;
	}

	internal unsafe static std.NodeValue* GetNodeValue(std._Tree_nod._Node* _Pnode)
	{
		return (std.NodeValue*)((int)_Pnode + 12);
	}

	/// <summary>
	/// Returns the element count held at offset 28.
	/// </summary>
	internal unsafe static uint GetContainerSize(std.OrderedSet* _This)
	{
		return (uint)(*(int*)((int)_This + 28));
	}

	/// <summary>
	/// Returns the first node whose key is not less than _Keyval, or the head node stored at offset
	/// 24 when every key is smaller.
	/// </summary>
	internal unsafe static std._Tree_nod._Node* LowerBoundNode(std.OrderedSet* _This, int* _Keyval)
	{
		std._Tree_nod._Node* _Nx = (std._Tree_nod._Node*)(*(int*)GetRootSlot(_This));
		std._Tree_nod._Node* _Wherenode = (std._Tree_nod._Node*)(*(int*)((int)_This + 24));
		while (*GetIsNil(_Nx) == 0)
		{
			if (CompareIntLess((std.IteratorLink*)((int)_This + 8), GetSetNodeKeyPtr(_Nx), _Keyval))
			{
				_Nx = (std._Tree_nod._Node*)(*(int*)GetRightSlot(_Nx));
				continue;
			}
			_Wherenode = _Nx;
			_Nx = (std._Tree_nod._Node*)(*(int*)GetLeftSlot(_Nx));
		}
		return _Wherenode;
	}

	internal unsafe static int* ToPointer(std.NodeValue* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static std.OrderedSet.const_iterator* ClearConstIterator(std.OrderedSet.const_iterator* _This)
	{
		ResetSetIterator((std.ConstIteratorStorage*)_This);
		*(int*)((int)_This + 4) = 0;
		return _This;
	}

	/// <summary>
	/// Rejects orphaned iterators and the end position, which is the head node at container offset
	/// 24, before handing out the value at node offset 12.
	/// </summary>
	internal unsafe static std.NodeValue* DereferenceConst(std.OrderedSet.const_iterator* _This)
	{
		if (!IsIteratorValid((std._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((int)_This + 4) == *(int*)((int)GetIteratorContainer((std._Iterator_base_aux*)_This) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return GetNodeValue((std._Tree_nod._Node*)(*(int*)((int)_This + 4)));
	}

	internal unsafe static std.OrderedSet.const_iterator* IncrementConst(std.OrderedSet.const_iterator* _This)
	{
		AdvanceConstIterator(_This);
		return _This;
	}

	internal unsafe static CSocketForward** GetListNodeValue(std._List_nod._Node* _Pnode)
	{
		return (CSocketForward**)((int)_Pnode + 8);
	}

	internal unsafe static std._List_nod._Node* AllocateNodes(std.ListNodeAllocator* _This, uint _Count)
	{
		return AllocateListNodes(_Count, null);
	}

	internal unsafe static void ConstructNodePtr(std.NodeAllocatorBase* _This, std._List_nod._Node** _Ptr, std._List_nod._Node** _Val)
	{
		CreateNodePtr(_Ptr, _Val);
	}

	internal unsafe static void DestroyNodePtr(std.NodeAllocatorBase* _This, std._List_nod._Node** _Ptr)
	{
		ReleaseNodePtr(_Ptr);
	}

	/// <summary>
	/// The node is stored even when _Plist is null. The null check then raises the
	/// invalid-parameter handler before the iterator is tied to a container.
	/// </summary>
	internal unsafe static std.MapContainer.MapConstIterator* InitPointerListIterator(std.MapContainer.MapConstIterator* _This, std._List_nod._Node* _Pnode, std.MapContainer* _Plist)
	{
		ResetIteratorWrap((std.IteratorWrapBase*)_This);
		*(int*)((int)_This + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		SetIteratorContainer((std._Iterator_base_aux*)_This, (std._Container_base_aux*)_Plist);
		return _This;
	}

	/// <summary>
	/// Rejects orphaned iterators and the end node at container offset 20, then follows the link
	/// read by GetNextNodeSlot.
	/// </summary>
	internal unsafe static std.MapContainer.MapConstIterator* IncrementPointerListIterator(std.MapContainer.MapConstIterator* _This)
	{
		if (!IsIteratorValid((std._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((int)_This + 4) == *(int*)((int)GetIteratorContainer((std._Iterator_base_aux*)_This) + 20))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((int)_This + 4) = *(int*)GetNextNodeSlot((std._List_nod._Node*)(*(int*)((int)_This + 4)));
		return _This;
	}

	internal unsafe static std._List_nod._Node* GetIteratorNode(std.MapContainer.MapConstIterator* _This)
	{
		return (std._List_nod._Node*)(*(int*)((int)_This + 4));
	}

	internal unsafe static std.IteratorWrapBase* ResetIteratorWrap(std.IteratorWrapBase* _This)
	{
		ResetIteratorAux((std.IteratorWrapAux*)_This);
		return _This;
	}

	internal unsafe static std.IteratorWrapAux* ResetIteratorAux(std.IteratorWrapAux* _This)
	{
		InitIteratorBase((std._Iterator_base_aux*)_This);
		return _This;
	}

	internal unsafe static uint GetContainerMaxSize(std.OrderedSet* _This)
	{
		return GetSizeLimitMax((std.SetValueAllocator*)((int)_This + 20));
	}

	internal unsafe static std.OrderedSet.iterator* IncrementTreeIterator(std.OrderedSet.iterator* _This)
	{
		IncrementConst((std.OrderedSet.const_iterator*)_This);
		return _This;
	}

	/// <summary>
	/// Moves the iterator to the in-order successor node. An orphaned iterator triggers
	/// _invalid_parameter_noinfo.
	/// </summary>
	internal unsafe static void AdvanceConstIterator(std.OrderedSet.const_iterator* _This)
	{
		if (!IsIteratorValid((std._Iterator_base_aux*)_This))
		{
			_invalid_parameter_noinfo();
		}
		if (*GetIsNil((std._Tree_nod._Node*)(*(int*)((int)_This + 4))) != 0)
		{
			*(int*)((int)_This + 4) = *(int*)GetRightSlot((std._Tree_nod._Node*)(*(int*)((int)_This + 4)));
			if (*GetIsNil((std._Tree_nod._Node*)(*(int*)((int)_This + 4))) != 0)
			{
				_invalid_parameter_noinfo();
			}
		}
		else if (*GetIsNil((std._Tree_nod._Node*)(*(int*)GetRightSlot((std._Tree_nod._Node*)(*(int*)((int)_This + 4))))) == 0)
		{
			*(int*)((int)_This + 4) = (int)FindSetMin((std._Tree_nod._Node*)(*(int*)GetRightSlot((std._Tree_nod._Node*)(*(int*)((int)_This + 4)))));
		}
		else
		{
			std._Tree_nod._Node* _Node;
			while (true)
			{
				_Node = (std._Tree_nod._Node*)(*(int*)GetParentSlot((std._Tree_nod._Node*)(*(int*)((int)_This + 4))));
				if (*GetIsNil(_Node) != 0 || *(int*)((int)_This + 4) != *(int*)GetRightSlot(_Node))
				{
					break;
				}
				*(int*)((int)_This + 4) = (int)_Node;
			}
			if (*GetIsNil((std._Tree_nod._Node*)(*(int*)((int)_This + 4))) != 0)
			{
				_invalid_parameter_noinfo();
			}
			else
			{
				*(int*)((int)_This + 4) = (int)_Node;
			}
		}
	}

	internal unsafe static uint GetListMaxSize(std.MapContainer* _This)
	{
		return GetAllocatorLimitMax((std.NativeValue*)((int)_This + 16));
	}

	internal unsafe static void ConstructSocketPtr(std.NativeValue* _This, CSocketForward** _Ptr, CSocketForward** _Val)
	{
		CreateSocketPtr(_Ptr, _Val);
	}

	/// <summary>
	/// The guard keeps the limit at least 1; with the constant as written it always returns
	/// 134217727.
	/// </summary>
	internal unsafe static uint GetSizeLimitMax(std.SetValueAllocator* _This)
	{
		uint num = 134217727u;
		return (0u < num) ? num : 1u;
	}

	/// <summary>
	/// The guard keeps the limit at least 1; with the constant as written it always returns
	/// 1073741823.
	/// </summary>
	internal unsafe static uint GetAllocatorLimitMax(std.NativeValue* _This)
	{
		uint num = 1073741823u;
		return (0u < num) ? num : 1u;
	}

	internal unsafe static void ReleaseNode(std._List_nod._Node* _Ptr)
	{
	}

	internal unsafe static std.NodeAllocatorBase* ReturnNodeAllocator(std.NodeAllocatorBase* _This, std.NativeValue* _Al)
	{
		return _This;
	}

	/// <summary>
	/// Copies the pointer only when placement allocation returned storage.
	/// </summary>
	internal unsafe static void CreateNodePtr(std._List_nod._Node** _Ptr, std._List_nod._Node** _Val)
	{
		std._List_nod._Node** ptr = (std._List_nod._Node**)AllocatePlacement(4u, _Ptr);
		if (ptr != null)
		{
			*(int*)ptr = *(int*)_Val;
		}
	}

	internal unsafe static void ReleaseNodePtr(std._List_nod._Node** _Ptr)
	{
	}

	internal unsafe static std.ListNodeAllocator* ReturnPointerAllocator(std.ListNodeAllocator* _This, std.NativeValue* _Al)
	{
		return _This;
	}

	/// <summary>
	/// Copies the socket pointer only when placement allocation returned storage.
	/// </summary>
	internal unsafe static void CreateSocketPtr(CSocketForward** _Ptr, CSocketForward** _Val)
	{
		CSocketForward** ptr = (CSocketForward**)AllocatePlacement(4u, _Ptr);
		if (ptr != null)
		{
			*(int*)ptr = *(int*)_Val;
		}
	}

	internal unsafe static std.AuxContainerAllocator* ReturnAllocatorRef(std.AuxContainerAllocator* _This, std.NativeValue* _Al)
	{
		return _This;
	}

	/// <summary>
	/// A null pLang leaves controls unchanged. Every control gets the language font when its type
	/// has a Font property. Its text changes only when the lookup is non-empty. Each control type
	/// must expose a Text property, and maps must not be null.
	/// </summary>
	internal static void ApplyLanguageToFormControls(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps)
	{
		if (pLang == null)
		{
			return;
		}
		object obj = null;
		DalmeLia.LANG_CONTROL_MAP map = null;
		System.Reflection.PropertyInfo propertyInfo = null;
		string stringFromXML = null;
		int i;
		for (i = 0; i < maps.Length; i++)
		{
			map = maps[i];
			obj = map.control;
			propertyInfo = obj.GetType().GetProperty("Font");
			if (propertyInfo != null)
			{
				propertyInfo.SetValue(obj, pLang.GetFont(), null);
			}
			stringFromXML = pLang.GetStringFromXML(map.strID);
			if (stringFromXML != "")
			{
				obj.GetType().GetProperty("Text").SetValue(obj, stringFromXML, null);
			}
		}
	}

	/// <summary>
	/// Only the first field is set; the other fields keep whatever the memory held.
	/// </summary>
	internal unsafe static CMD_PARAM_GET_DONGLE_LIMIT* InitDongleLimitParam(CMD_PARAM_GET_DONGLE_LIMIT* _This)
	{
		*(int*)_This = 200;
		return _This;
	}

	/// <summary>
	/// Follows the same rules as ApplyLanguageToFormControls.
	/// </summary>
	internal static void ApplyLanguageToDialogControls(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps)
	{
		if (pLang == null)
		{
			return;
		}
		object obj = null;
		DalmeLia.LANG_CONTROL_MAP map = null;
		System.Reflection.PropertyInfo propertyInfo = null;
		string stringFromXML = null;
		int i;
		for (i = 0; i < maps.Length; i++)
		{
			map = maps[i];
			obj = map.control;
			propertyInfo = obj.GetType().GetProperty("Font");
			if (propertyInfo != null)
			{
				propertyInfo.SetValue(obj, pLang.GetFont(), null);
			}
			stringFromXML = pLang.GetStringFromXML(map.strID);
			if (stringFromXML != "")
			{
				obj.GetType().GetProperty("Text").SetValue(obj, stringFromXML, null);
			}
		}
	}

	/// <summary>
	/// Follows the same rules as ApplyLanguageToFormControls.
	/// </summary>
	internal static void ApplyLanguageToToolControls(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps)
	{
		if (pLang == null)
		{
			return;
		}
		object obj = null;
		DalmeLia.LANG_CONTROL_MAP map = null;
		System.Reflection.PropertyInfo propertyInfo = null;
		string stringFromXML = null;
		int i;
		for (i = 0; i < maps.Length; i++)
		{
			map = maps[i];
			obj = map.control;
			propertyInfo = obj.GetType().GetProperty("Font");
			if (propertyInfo != null)
			{
				propertyInfo.SetValue(obj, pLang.GetFont(), null);
			}
			stringFromXML = pLang.GetStringFromXML(map.strID);
			if (stringFromXML != "")
			{
				obj.GetType().GetProperty("Text").SetValue(obj, stringFromXML, null);
			}
		}
	}

	/// <summary>
	/// Follows the same rules as ApplyLanguageToFormControls.
	/// </summary>
	internal static void ApplyLanguageToMenuControls(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps)
	{
		if (pLang == null)
		{
			return;
		}
		object obj = null;
		DalmeLia.LANG_CONTROL_MAP map = null;
		System.Reflection.PropertyInfo propertyInfo = null;
		string stringFromXML = null;
		int i;
		for (i = 0; i < maps.Length; i++)
		{
			map = maps[i];
			obj = map.control;
			propertyInfo = obj.GetType().GetProperty("Font");
			if (propertyInfo != null)
			{
				propertyInfo.SetValue(obj, pLang.GetFont(), null);
			}
			stringFromXML = pLang.GetStringFromXML(map.strID);
			if (stringFromXML != "")
			{
				obj.GetType().GetProperty("Text").SetValue(obj, stringFromXML, null);
			}
		}
	}

	internal unsafe static FixedBuffer32* ZeroFixedBuffer32(FixedBuffer32* _This)
	{
		memset(_This, 0, 32u);
		return _This;
	}

	/// <summary>
	/// Maps one hex digit to its value. Letters are upper-cased by masking with 95 and then shifted
	/// down by 55, so 'a' (97) &amp; 95 = 65 and 65 - 55 = 10. Digits subtract 48. Input outside
	/// 0-9, A-F and a-f is not checked.
	/// </summary>
	internal unsafe static byte HexDigitValue(FixedBuffer32* _This, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		if (_Ch > '9')
		{
			_Ch = (char)(_Ch & 95);
			_Ch = (char)(_Ch - 55);
		}
		else
		{
			_Ch = (char)(_Ch - 48);
		}
		return (byte)_Ch;
	}

	/// <summary>
	/// Follows the same rules as ApplyLanguageToFormControls.
	/// </summary>
	internal static void ApplyLanguageToLabelControls(CMultiLanguage pLang, DalmeLia.LANG_CONTROL_MAP[] maps)
	{
		if (pLang == null)
		{
			return;
		}
		object obj = null;
		DalmeLia.LANG_CONTROL_MAP map = null;
		System.Reflection.PropertyInfo propertyInfo = null;
		string stringFromXML = null;
		int i;
		for (i = 0; i < maps.Length; i++)
		{
			map = maps[i];
			obj = map.control;
			propertyInfo = obj.GetType().GetProperty("Font");
			if (propertyInfo != null)
			{
				propertyInfo.SetValue(obj, pLang.GetFont(), null);
			}
			stringFromXML = pLang.GetStringFromXML(map.strID);
			if (stringFromXML != "")
			{
				obj.GetType().GetProperty("Text").SetValue(obj, stringFromXML, null);
			}
		}
	}

	/// <summary>
	/// Sets the first field to 0 and the second to a default of 30, and zeroes the 128 bytes from
	/// offset 8.
	/// </summary>
	internal unsafe static CMD_PARAM_SET_KEEP_DAY* InitKeepDayParam(CMD_PARAM_SET_KEEP_DAY* _This)
	{
		*(int*)_This = 0;
		*(int*)((int)_This + 4) = 30;
		memset((void*)((int)_This + 8), 0, 128u);
		return _This;
	}

	/// <summary>
	/// Grows the pointer array whose capacity is at offset 8 to the larger of twice the capacity
	/// and max. With capacity 32, max 40 gives 64 slots and max 100 gives 100. When max is below
	/// the capacity it returns 0 and leaves storage untouched. If realloc fails it returns -1, and
	/// the old buffer and capacity stay as they were.
	/// </summary>
	internal unsafe static int EnsureArrayCapacity(array_list* arr, int max)
	{
		int result;
		if (max < *(int*)((int)arr + 8))
		{
			result = 0;
		}
		else
		{
			int doubled = *(int*)((int)arr + 8) << 1;
			int newSize;
			if (doubled <= max)
			{
				newSize = max;
			}
			else
			{
				newSize = doubled;
			}
			void* newArray = realloc((void*)(*(int*)arr), (uint)(newSize * 4));
			if (newArray == null)
			{
				result = -1;
			}
			else
			{
				*(int*)arr = (int)newArray;
				// New slots are zeroed so unset indexes read as null.
				memset((void*)(*(int*)arr + *(int*)((int)arr + 8) * 4), 0, (uint)((newSize - *(int*)((int)arr + 8)) * 4));
				*(int*)((int)arr + 8) = newSize;
				result = 0;
			}
		}
		return result;
	}

	internal unsafe static int array_list_add(array_list* arr, void* data)
	{
		return array_list_put_idx(arr, *(int*)((int)arr + 4), data);
	}

	internal unsafe static int array_list_length(array_list* arr)
	{
		return *(int*)((int)arr + 4);
	}

	internal static void mc_set_debug(int debug)
	{
		Module1.mc_debug = debug;
	}

	internal static int mc_get_debug()
	{
		return Module1.mc_debug;
	}

	internal static void mc_set_syslog(int syslog)
	{
		Module1.mc_syslog = syslog;
	}

	/// <summary>
	/// Adds one to the reference count at offset 12. A null object passes through untouched.
	/// </summary>
	internal unsafe static json_object* json_object_get(json_object* jso)
	{
		if (jso != null)
		{
			*(int*)((int)jso + 12) = *(int*)((int)jso + 12) + 1;
		}
		return jso;
	}

	/// <summary>
	/// Frees only the print buffer at offset 16 and the object itself, so any type-specific payload
	/// must be released before this is called.
	/// </summary>
	internal unsafe static void FreeJsonObjectShell(json_object* jso)
	{
		printbuf_free((printbuf*)(*(int*)((int)jso + 16)));
		free(jso);
	}

	/// <summary>
	/// Creates a zero-filled 32-byte object whose reference count starts at 1, so the creator owns
	/// one reference. It returns null on allocation failure, and every constructor below passes
	/// that null on.
	/// </summary>
	internal unsafe static json_object* NewJsonObject(json_type o_type)
	{
		json_object* result;
		json_object* ptr = (json_object*)calloc(32u, 1u);
		if (ptr == null)
		{
			result = default(json_object*);
		}
		else
		{
			*(int*)ptr = (int)o_type;
			*(int*)((int)ptr + 12) = 1;
			*(int*)((int)ptr + 4) = (int)Module1.json_object_generic_delete;
			result = ptr;
		}
		return result;
	}

	internal unsafe static int json_object_is_type(json_object* jso, json_type type)
	{
		return ((*(int*)jso == (int)type) ? 1 : 0);
	}

	internal unsafe static json_type json_object_get_type(json_object* jso)
	{
		return (json_type)(*(int*)jso);
	}

	/// <summary>
	/// Frees the key string, then releases one reference to the value.
	/// </summary>
	internal unsafe static void FreeLhEntry(lh_entry* ent)
	{
		free((void*)(*(int*)ent));
		json_object_put((json_object*)(*(int*)((int)ent + 4)));
	}

	/// <summary>
	/// Frees the table at offset 24 before the object shell.
	/// </summary>
	internal unsafe static void FreeJsonObjectWithTable(json_object* jso)
	{
		lh_table_free((lh_table*)(*(int*)((int)jso + 24)));
		FreeJsonObjectShell(jso);
	}

	internal unsafe static lh_table* json_object_get_object(json_object* jso)
	{
		lh_table* result;
		if (jso == null)
		{
			result = default(lh_table*);
		}
		else
		{
			if (*(int*)jso != (int)json_type.json_type_object)
			{
				result = default(lh_table*);
			}
			else
			{
				result = (lh_table*)(*(int*)((int)jso + 24));
			}
		}
		return result;
	}

	/// <summary>
	/// Any existing entry under key is deleted first, so the table holds at most one entry per key.
	/// The table stores its own strdup copy of key, so the caller keeps ownership of key. val is
	/// stored without taking an extra reference.
	/// </summary>
	internal unsafe static void json_object_object_add(json_object* jso, sbyte* key, json_object* val)
	{
		lh_table_delete((lh_table*)(*(int*)((int)jso + 24)), key);
		lh_table_insert((lh_table*)(*(int*)((int)jso + 24)), strdup(key), val);
	}

	internal unsafe static json_object* json_object_object_get(json_object* jso, sbyte* key)
	{
		return (json_object*)lh_table_lookup((lh_table*)(*(int*)((int)jso + 24)), key);
	}

	internal unsafe static void json_object_object_del(json_object* jso, sbyte* key)
	{
		lh_table_delete((lh_table*)(*(int*)((int)jso + 24)), key);
	}

	internal unsafe static json_object* json_object_new_boolean(int b)
	{
		json_object* result;
		json_object* ptr = NewJsonObject(json_type.json_type_boolean);
		if (ptr == null)
		{
			result = default(json_object*);
		}
		else
		{
			*(int*)((int)ptr + 8) = (int)Module1.json_object_boolean_to_json_string;
			*(int*)((int)ptr + 24) = b;
			result = ptr;
		}
		return result;
	}

	/// <summary>
	/// Coerces by type: boolean and int are returned as stored, a double is true unless it is 0.0,
	/// and a string is true when non-empty. Null and any other type give 0.
	/// </summary>
	internal unsafe static int json_object_get_boolean(json_object* jso)
	{
		int result;
		if (jso == null)
		{
			result = 0;
		}
		else
		{
			switch (*(int*)jso)
			{
			case (int)json_type.json_type_boolean:
				result = *(int*)((int)jso + 24);
				break;
			case (int)json_type.json_type_double:
				result = ((*(double*)((int)jso + 24) != 0.0) ? 1 : 0);
				break;
			case (int)json_type.json_type_int:
				result = ((*(int*)((int)jso + 24) != 0) ? 1 : 0);
				break;
			case (int)json_type.json_type_string:
				result = ((strlen((sbyte*)(*(int*)((int)jso + 24))) != 0) ? 1 : 0);
				break;
			default:
				result = 0;
				break;
			}
		}
		return result;
	}

	internal unsafe static json_object* json_object_new_int(int i)
	{
		json_object* result;
		json_object* ptr = NewJsonObject(json_type.json_type_int);
		if (ptr == null)
		{
			result = default(json_object*);
		}
		else
		{
			*(int*)((int)ptr + 8) = (int)Module1.json_object_int_to_json_string;
			*(int*)((int)ptr + 24) = i;
			result = ptr;
		}
		return result;
	}

	internal unsafe static json_object* json_object_new_double(double d)
	{
		json_object* result;
		json_object* ptr = NewJsonObject(json_type.json_type_double);
		if (ptr == null)
		{
			result = default(json_object*);
		}
		else
		{
			*(int*)((int)ptr + 8) = (int)Module1.json_object_double_to_json_string;
			*(double*)((int)ptr + 24) = d;
			result = ptr;
		}
		return result;
	}

	/// <summary>
	/// Frees the string copy at offset 24 made by the string constructors, then the shell.
	/// </summary>
	internal unsafe static void FreeJsonObjectString(json_object* jso)
	{
		free((void*)(*(int*)((int)jso + 24)));
		FreeJsonObjectShell(jso);
	}

	/// <summary>
	/// Stores a strdup copy, so s stays owned by the caller.
	/// </summary>
	internal unsafe static json_object* json_object_new_string(sbyte* s)
	{
		json_object* result;
		json_object* ptr = NewJsonObject(json_type.json_type_string);
		if (ptr == null)
		{
			result = default(json_object*);
		}
		else
		{
			*(int*)((int)ptr + 4) = (int)Module1.json_object_string_delete;
			*(int*)((int)ptr + 8) = (int)Module1.json_object_string_to_json_string;
			*(int*)((int)ptr + 24) = (int)strdup(s);
			result = ptr;
		}
		return result;
	}

	/// <summary>
	/// Copies at most len bytes of s and adds a terminator.
	/// </summary>
	internal unsafe static json_object* json_object_new_string_len(sbyte* s, int len)
	{
		json_object* result;
		json_object* ptr = NewJsonObject(json_type.json_type_string);
		if (ptr == null)
		{
			result = default(json_object*);
		}
		else
		{
			*(int*)((int)ptr + 4) = (int)Module1.json_object_string_delete;
			*(int*)((int)ptr + 8) = (int)Module1.json_object_string_to_json_string;
			*(int*)((int)ptr + 24) = (int)strndup(s, (uint)len);
			result = ptr;
		}
		return result;
	}

	/// <summary>
	/// For strings this returns the object's own buffer, which jso owns. Other types return their
	/// serialized JSON text.
	/// </summary>
	internal unsafe static sbyte* json_object_get_string(json_object* jso)
	{
		sbyte* result;
		if (jso == null)
		{
			result = default(sbyte*);
		}
		else
		{
			if (*(int*)jso != (int)json_type.json_type_string)
			{
				result = json_object_to_json_string(jso);
			}
			else
			{
				result = (sbyte*)(*(int*)((int)jso + 24));
			}
		}
		return result;
	}

	internal unsafe static void PutJsonObjectVoid(void* data)
	{
		json_object_put((json_object*)data);
	}

	internal unsafe static void FreeJsonArrayObject(json_object* jso)
	{
		array_list_free((array_list*)(*(int*)((int)jso + 24)));
		FreeJsonObjectShell(jso);
	}

	internal unsafe static array_list* json_object_get_array(json_object* jso)
	{
		array_list* result;
		if (jso == null)
		{
			result = default(array_list*);
		}
		else
		{
			if (*(int*)jso != (int)json_type.json_type_array)
			{
				result = default(array_list*);
			}
			else
			{
				result = (array_list*)(*(int*)((int)jso + 24));
			}
		}
		return result;
	}

	internal unsafe static int json_object_array_length(json_object* jso)
	{
		return array_list_length((array_list*)(*(int*)((int)jso + 24)));
	}

	/// <summary>
	/// Appends at the index equal to the current length, storing val without adding a reference.
	/// </summary>
	internal unsafe static int json_object_array_add(json_object* jso, json_object* val)
	{
		return array_list_add((array_list*)(*(int*)((int)jso + 24)), val);
	}

	internal unsafe static int json_object_array_put_idx(json_object* jso, int idx, json_object* val)
	{
		return array_list_put_idx((array_list*)(*(int*)((int)jso + 24)), idx, val);
	}

	internal unsafe static json_object* json_object_array_get_idx(json_object* jso, int idx)
	{
		return (json_object*)array_list_get_idx((array_list*)(*(int*)((int)jso + 24)), idx);
	}

	internal unsafe static json_tokener* json_tokener_new()
	{
		json_tokener* result;
		json_tokener* ptr = (json_tokener*)calloc(1u, 676u);
		if (ptr == null)
		{
			result = default(json_tokener*);
		}
		else
		{
			*(int*)((int)ptr + 4) = (int)printbuf_new();
			json_tokener_reset(ptr);
			result = ptr;
		}
		return result;
	}

	internal unsafe static void json_tokener_free(json_tokener* tok)
	{
		// Reset runs first so objects held at each depth are released. Reset tolerates a null
		// tokener, but the print buffer is only freed for a non-null one.
		json_tokener_reset(tok);
		if (tok != null)
		{
			printbuf_free((printbuf*)(*(int*)((int)tok + 4)));
		}
		free(tok);
	}

	/// <summary>
	/// Each depth keeps a 20-byte record starting at offset 36, so depth 2 starts at 36 + 40 = 76.
	/// Both the object at +12 and the buffer at +16 are released and then zeroed, so a second reset
	/// does not release them again.
	/// </summary>
	internal unsafe static void ResetTokenDepth(json_tokener* tok, int depth)
	{
		*(int*)((int)tok + 36 + depth * 20) = 0;
		*(int*)((int)tok + 36 + depth * 20 + 4) = 1;
		json_object_put((json_object*)(*(int*)((int)tok + 36 + depth * 20 + 12)));
		*(int*)((int)tok + 36 + depth * 20 + 12) = 0;
		free((void*)(*(int*)((int)tok + 36 + depth * 20 + 16)));
		*(int*)((int)tok + 36 + depth * 20 + 16) = 0;
	}

	internal unsafe static void json_tokener_reset(json_tokener* tok)
	{
		if (tok != null)
		{
			// Unwinds from the current depth at offset 8 down to 0 so every nested record is
			// cleared. Depth and the error field read by json_tokener_parse then go back to 0.
			for (int depth = *(int*)((int)tok + 8); depth >= 0; depth--)
			{
				ResetTokenDepth(tok, depth);
			}
			*(int*)((int)tok + 8) = 0;
			*(int*)((int)tok + 24) = 0;
		}
	}

	/// <summary>
	/// Returns the parsed tree. On a tokener error it instead returns the error code, negated and
	/// cast to a pointer, so callers must check for small negative values as well as null before
	/// dereferencing.
	/// </summary>
	internal unsafe static json_object* json_tokener_parse(sbyte* str)
	{
		json_tokener* ptr = json_tokener_new();
		json_object* val = json_tokener_parse_ex(ptr, str, -1);
		if (*(int*)((int)ptr + 24) != 0)
		{
			val = (json_object*)(-(*(int*)((int)ptr + 24)));
		}
		json_tokener_free(ptr);
		return val;
	}

	/// <summary>
	/// Copies min(strlen(str), n) bytes plus a terminator, so "hello" with n = 3 gives "hel" in 4
	/// bytes. A null str or a failed malloc gives null. strlen still scans all of str, so str must
	/// be terminated even when n is smaller.
	/// </summary>
	internal unsafe static sbyte* strndup(sbyte* str, uint n)
	{
		sbyte* result;
		if (str != null)
		{
			uint length = strlen(str);
			uint copyLength;
			if (length >= n)
			{
				copyLength = n;
			}
			else
			{
				copyLength = length;
			}
			sbyte* ptr = (sbyte*)malloc(copyLength + 1u);
			if (ptr != null)
			{
				memcpy(ptr, str, copyLength);
				*(sbyte*)((int)ptr + (int)copyLength) = 0;
			}
			result = ptr;
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Returns -1 for a null object, an open failure or a failed serialization. The loop keeps
	/// writing until every byte is out, because write may accept fewer bytes than asked.
	/// </summary>
	internal unsafe static int json_object_to_file(sbyte* filename, json_object* obj)
	{
		int result;
		if (obj == null)
		{
			result = -1;
		}
		else
		{
			int fd = _open(filename, 769, 420);
			if (fd < 0)
			{
				result = -1;
			}
			else
			{
				sbyte* ptr = json_object_to_json_string(obj);
				if (ptr == null)
				{
					close(fd);
					result = -1;
				}
				else
				{
					uint written = 0u;
					uint length = strlen(ptr);
					while (written < length)
					{
						int count = write(fd, (void*)((int)ptr + (int)written), length - written);
						if (count < 0)
						{
							// The descriptor is closed before a failed write is reported.
							close(fd);
							return -1;
						}
						written += (uint)count;
					}
					close(fd);
					result = 0;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Hashes the key's address, not its contents, so only the identical pointer matches, as
	/// lh_ptr_equal requires.
	/// </summary>
	internal unsafe static uint lh_ptr_hash(void* k)
	{
		return (uint)((int)k * -1640562687) >> 4;
	}

	internal unsafe static int lh_ptr_equal(void* k1, void* k2)
	{
		return ((k1 == k2) ? 1 : 0);
	}

	/// <summary>
	/// Every byte up to the terminator feeds the hash, and bytes at or above 0x80 are sign-extended
	/// by the sbyte read. An empty string hashes to 0.
	/// </summary>
	internal unsafe static uint lh_char_hash(void* k)
	{
		uint hash = 0u;
		sbyte* ptr = (sbyte*)k;
		while (*ptr != 0)
		{
			hash = hash * 129u + (uint)(*ptr) + 2654404609u;
			ptr++;
		}
		return hash;
	}

	internal unsafe static int lh_char_equal(void* k1, void* k2)
	{
		return ((strcmp((sbyte*)k1, (sbyte*)k2) == 0) ? 1 : 0);
	}

	/// <summary>
	/// Rebuilds the table into a temporary one that has no free function, reinserting entries in
	/// list order so that iteration order survives. t then takes over the new bucket array and list
	/// ends, and keys and values are moved rather than freed.
	/// </summary>
	internal unsafe static void lh_table_resize(lh_table* t, int new_size)
	{
		lh_table* ptr = lh_table_new(new_size, *(int*)((int)t + 28), 0, *(int*)((int)t + 48), *(int*)((int)t + 52));
		for (lh_entry* entry = (lh_entry*)(*(int*)((int)t + 32)); entry != null; entry = (lh_entry*)(*(int*)((int)entry + 8)))
		{
			lh_table_insert(ptr, (void*)(*(int*)entry), (void*)(*(int*)((int)entry + 4)));
		}
		free((void*)(*(int*)((int)t + 40)));
		*(int*)((int)t + 40) = *(int*)((int)ptr + 40);
		*(int*)t = new_size;
		*(int*)((int)t + 32) = *(int*)((int)ptr + 32);
		*(int*)((int)t + 36) = *(int*)((int)ptr + 36);
		*(int*)((int)t + 12) = *(int*)((int)t + 12) + 1;
		// Only the temporary struct is freed here, because its bucket array now belongs to t.
		free(ptr);
	}

	internal unsafe static void* lh_table_lookup(lh_table* t, void* k)
	{
		void* result;
		lh_entry* ptr = lh_table_lookup_entry(t, k);
		if (ptr != null)
		{
			result = (void*)(*(int*)((int)ptr + 4));
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal unsafe static int lh_table_delete(lh_table* t, void* k)
	{
		int result;
		lh_entry* ptr = lh_table_lookup_entry(t, k);
		if (ptr == null)
		{
			result = -1;
		}
		else
		{
			result = lh_table_delete_entry(t, ptr);
		}
		return result;
	}

	/// <summary>
	/// Starts with a 32-byte buffer and length 0. If that buffer cannot be allocated, the struct is
	/// freed and null is returned, so a non-null result always has storage.
	/// </summary>
	internal unsafe static printbuf* printbuf_new()
	{
		printbuf* result;
		printbuf* ptr = (printbuf*)calloc(1u, 12u);
		if (ptr == null)
		{
			result = default(printbuf*);
		}
		else
		{
			*(int*)((int)ptr + 8) = 32;
			*(int*)((int)ptr + 4) = 0;
			*(int*)ptr = (int)malloc((uint)(*(int*)((int)ptr + 8)));
			if (*(int*)ptr == 0)
			{
				free(ptr);
				result = default(printbuf*);
			}
			else
			{
				result = ptr;
			}
		}
		return result;
	}

	/// <summary>
	/// The buffer size comes from _vscprintf plus one for the terminator. On success *buf owns a
	/// malloc'd string that the caller must free, and the character count is returned. On failure
	/// *buf is left unchanged.
	/// </summary>
	internal unsafe static int VsprintfAlloc(sbyte** buf, sbyte* fmt, sbyte* ap)
	{
		if (buf == null)
		{
			return -1;
		}
		int length = _vscprintf(fmt, ap) + 1;
		sbyte* ptr = (sbyte*)malloc((uint)length);
		if (ptr == null)
		{
			return -1;
		}
		int count = vsprintf(ptr, fmt, ap);
		if (count < 0)
		{
			free(ptr);
		}
		else
		{
			*(int*)buf = (int)ptr;
		}
		return count;
	}

	internal unsafe static void printbuf_free(printbuf* p)
	{
		if (p != null)
		{
			free((void*)(*(int*)p));
			free(p);
		}
	}
}
