// Stand-in for the parts of the json-c library (its 0.9, 32-bit layout) that the native core
// called: reference release, serialization, the tokener's parse, the hash table and the array list.
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

internal enum json_type
{
	json_type_null,
	json_type_boolean,
	json_type_double,
	json_type_int,
	json_type_object,
	json_type_array,
	json_type_string
}

/// <summary>type 0, delete 4, to_json_string 8, refs 12, printbuf 16, value 24.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct json_object { }
/// <summary>size 0, count 4, name 28, head 32, tail 36, table 40, free 44, hash 48, equal 52.</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct lh_table { }
/// <summary>key 0, value 4, next 8, previous 12.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct lh_entry { }
/// <summary>array 0, length 4, size 8, free 12.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct array_list { }
/// <summary>buffer 0, position 4, size 8.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct printbuf { }
/// <summary>printbuf 4, depth 8, error 24, per-depth records from 36.</summary>
[StructLayout(LayoutKind.Sequential, Size = 676)] internal struct json_tokener { }

internal unsafe partial class Module1
{
	internal static int mc_debug;
	internal static int mc_syslog;
	internal static delegate*<json_object*, printbuf*, int> json_object_double_to_json_string = &JsonToString;
	internal static delegate*<json_object*, printbuf*, int> json_object_int_to_json_string = &JsonToString;
	internal static delegate*<json_object*, printbuf*, int> json_object_boolean_to_json_string = &JsonToString;
	internal static delegate*<json_object*, void> json_object_generic_delete = &FreeJsonObjectShell;
	internal static delegate*<json_object*, void> json_object_string_delete = &FreeJsonObjectString;
	internal static delegate*<json_object*, printbuf*, int> json_object_string_to_json_string = &JsonToString;

	/// <summary>Drops one reference; the last one runs the object's delete slot.</summary>
	internal static void json_object_put(json_object* jso)
	{
		if (jso == null) return;
		*(int*)((int)jso + 12) = *(int*)((int)jso + 12) - 1;
		if (*(int*)((int)jso + 12) == 0)
			((delegate*<json_object*, void>)(*(int*)((int)jso + 4)))(jso);
	}

	/// <summary>Serializes into the object's own print buffer, which the object owns.</summary>
	internal static sbyte* json_object_to_json_string(json_object* jso)
	{
		// For a null object this stub returns a new heap copy of "null" on every call, whereas
		// json-c returns a constant string.
		if (jso == null) return (sbyte*)strdup(Utf8("null"));
		if (*(int*)((int)jso + 16) == 0) *(int*)((int)jso + 16) = (int)printbuf_new();
		printbuf* pb = (printbuf*)(*(int*)((int)jso + 16));
		*(int*)((int)pb + 4) = 0;
		((delegate*<json_object*, printbuf*, int>)(*(int*)((int)jso + 8)))(jso, pb);
		return (sbyte*)(*(int*)pb);
	}

	static sbyte* Utf8(string s)
	{
		byte[] b = Encoding.UTF8.GetBytes(s + "\0");
		sbyte* p = (sbyte*)malloc((uint)b.Length);
		Marshal.Copy(b, 0, (System.IntPtr)p, b.Length);
		return p;
	}

	/// <summary>
	/// Writes compact text such as {"a":1} and [1,2], with doubles in round-trip form; json-c 0.9
	/// pads containers with spaces and prints doubles with %lf, so the output differs byte for
	/// byte.
	/// </summary>
	static int JsonToString(json_object* jso, printbuf* pb)
	{
		byte[] b = Encoding.UTF8.GetBytes(JsonText(jso) + "\0");
		if (*(int*)((int)pb + 8) < b.Length)
		{
			*(int*)pb = (int)realloc((void*)(*(int*)pb), (uint)b.Length);
			*(int*)((int)pb + 8) = b.Length;
		}
		Marshal.Copy(b, 0, (System.IntPtr)(*(int*)pb), b.Length);
		*(int*)((int)pb + 4) = b.Length - 1;
		return b.Length - 1;
	}

	static string JsonText(json_object* jso)
	{
		if (jso == null) return "null";
		switch ((json_type)(*(int*)jso))
		{
			case json_type.json_type_boolean: return *(int*)((int)jso + 24) != 0 ? "true" : "false";
			case json_type.json_type_double: return (*(double*)((int)jso + 24)).ToString("R", CultureInfo.InvariantCulture);
			case json_type.json_type_int: return (*(int*)((int)jso + 24)).ToString(CultureInfo.InvariantCulture);
			case json_type.json_type_string: return Quote(new string((sbyte*)(*(int*)((int)jso + 24)), 0, (int)strlen((sbyte*)(*(int*)((int)jso + 24))), Encoding.UTF8));
			case json_type.json_type_array:
				StringBuilder a = new StringBuilder("[");
				for (int i = 0; i < json_object_array_length(jso); i++)
					a.Append(i == 0 ? "" : ",").Append(JsonText(json_object_array_get_idx(jso, i)));
				return a.Append("]").ToString();
			case json_type.json_type_object:
				StringBuilder o = new StringBuilder("{");
				for (lh_entry* e = (lh_entry*)(*(int*)((int)json_object_get_object(jso) + 32)); e != null; e = (lh_entry*)(*(int*)((int)e + 8)))
					o.Append(o.Length == 1 ? "" : ",").Append(Quote(new string((sbyte*)(*(int*)e)))).Append(":").Append(JsonText((json_object*)(*(int*)((int)e + 4))));
				return o.Append("}").ToString();
		}
		return "null";
	}

	static string Quote(string s)
	{
		StringBuilder b = new StringBuilder("\"");
		foreach (char c in s)
		{
			if (c == '"' || c == '\\') b.Append('\\').Append(c);
			else if (c < ' ') b.AppendFormat("\\u{0:x4}", (int)c);
			else b.Append(c);
		}
		return b.Append('"').ToString();
	}

	/// <summary>
	/// Parses a whole JSON text (len -1: up to the terminator). A syntax error sets the tokener's
	/// error field and returns null.
	/// </summary>
	internal static json_object* json_tokener_parse_ex(json_tokener* tok, sbyte* str, int len)
	{
		// The whole input is parsed in one call and no state is kept in the tokener; json-c's
		// tokener can resume a text split across several calls.
		int n = len < 0 ? (int)strlen(str) : len;
		byte[] b = new byte[n];
		Marshal.Copy((System.IntPtr)str, b, 0, n);
		string s = Encoding.UTF8.GetString(b);
		int pos = 0;
		json_object* v = ParseValue(s, ref pos);
		SkipSpace(s, ref pos);
		if (pos == -1 || pos != s.Length)
		{
			json_object_put(v);
			*(int*)((int)tok + 24) = 1;
			return null;
		}
		return v;
	}

	static void SkipSpace(string s, ref int p)
	{
		while (p >= 0 && p < s.Length && char.IsWhiteSpace(s[p])) p++;
	}

	static json_object* ParseValue(string s, ref int p)
	{
		SkipSpace(s, ref p);
		if (p < 0 || p >= s.Length) { p = -1; return null; }
		char c = s[p];
		if (c == '{' || c == '[')
		{
			bool isObject = c == '{';
			json_object* jso = isObject ? NewJsonContainer(json_type.json_type_object) : NewJsonContainer(json_type.json_type_array);
			p++;
			SkipSpace(s, ref p);
			if (p < s.Length && s[p] == (isObject ? '}' : ']')) { p++; return jso; }
			while (p >= 0)
			{
				string key = null;
				if (isObject)
				{
					SkipSpace(s, ref p);
					key = ParseString(s, ref p);
					SkipSpace(s, ref p);
					if (p < 0 || p >= s.Length || s[p] != ':') break;
					p++;
				}
				json_object* item = ParseValue(s, ref p);
				if (p < 0) break;
				if (isObject)
				{
					sbyte* k = Utf8(key);
					json_object_object_add(jso, k, item);
					free(k);
				}
				else
					json_object_array_add(jso, item);
				SkipSpace(s, ref p);
				if (p < s.Length && s[p] == ',') { p++; continue; }
				if (p < s.Length && s[p] == (isObject ? '}' : ']')) { p++; return jso; }
				break;
			}
			json_object_put(jso);
			p = -1;
			return null;
		}
		if (c == '"')
		{
			string text = ParseString(s, ref p);
			if (p < 0) return null;
			sbyte* u = Utf8(text);
			json_object* str = json_object_new_string(u);
			free(u);
			return str;
		}
		foreach (string word in new[] { "true", "false", "null" })
			if (string.CompareOrdinal(s, p, word, 0, word.Length) == 0)
			{
				p += word.Length;
				return word == "null" ? null : json_object_new_boolean(word == "true" ? 1 : 0);
			}
		int start = p;
		while (p < s.Length && "+-0123456789.eE".IndexOf(s[p]) >= 0) p++;
		string num = s.Substring(start, p - start);
		int i;
		double d;
		if (int.TryParse(num, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
			return json_object_new_int(i);
		if (double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			return json_object_new_double(d);
		p = -1;
		return null;
	}

	static string ParseString(string s, ref int p)
	{
		if (p < 0 || p >= s.Length || s[p] != '"') { p = -1; return null; }
		StringBuilder b = new StringBuilder();
		for (p++; p < s.Length; p++)
		{
			char c = s[p];
			if (c == '"') { p++; return b.ToString(); }
			if (c == '\\' && p + 1 < s.Length)
			{
				c = s[++p];
				int at = "bfnrt".IndexOf(c);
				if (at >= 0) c = "\b\f\n\r\t"[at];
				else if (c == 'u' && p + 4 < s.Length) { c = (char)int.Parse(s.Substring(p + 1, 4), NumberStyles.HexNumber); p += 4; }
			}
			b.Append(c);
		}
		p = -1;
		return null;
	}

	static json_object* NewJsonContainer(json_type type)
	{
		json_object* jso = NewJsonObject(type);
		*(int*)((int)jso + 8) = (int)(delegate*<json_object*, printbuf*, int>)&JsonToString;
		if (type == json_type.json_type_object)
		{
			*(int*)((int)jso + 4) = (int)(delegate*<json_object*, void>)&FreeJsonObjectWithTable;
			*(int*)((int)jso + 24) = (int)lh_table_new(16, 0, (int)(delegate*<lh_entry*, void>)&FreeLhEntry, (int)(delegate*<void*, uint>)&lh_char_hash, (int)(delegate*<void*, void*, int>)&lh_char_equal);
		}
		else
		{
			*(int*)((int)jso + 4) = (int)(delegate*<json_object*, void>)&FreeJsonArrayObject;
			array_list* arr = (array_list*)calloc(1u, 16u);
			*(int*)((int)arr + 8) = 32;
			*(int*)arr = (int)calloc(32u, 4u);
			*(int*)((int)arr + 12) = (int)(delegate*<void*, void>)&PutJsonObjectVoid;
			*(int*)((int)jso + 24) = (int)arr;
		}
		return jso;
	}

	internal static int array_list_put_idx(array_list* arr, int idx, void* data)
	{
		if (EnsureArrayCapacity(arr, idx + 1) != 0) return -1;
		int* slot = (int*)(*(int*)arr + idx * 4);
		if (*slot != 0 && *(int*)((int)arr + 12) != 0)
			((delegate*<void*, void>)(*(int*)((int)arr + 12)))((void*)*slot);
		*slot = (int)data;
		if (*(int*)((int)arr + 4) <= idx) *(int*)((int)arr + 4) = idx + 1;
		return 0;
	}

	internal static void* array_list_get_idx(array_list* arr, int i)
	{
		if (i < 0 || i >= *(int*)((int)arr + 4)) return null;
		return (void*)(*(int*)(*(int*)arr + i * 4));
	}

	internal static void array_list_free(array_list* arr)
	{
		for (int i = 0; i < *(int*)((int)arr + 4); i++)
			if (*(int*)(*(int*)arr + i * 4) != 0)
				((delegate*<void*, void>)(*(int*)((int)arr + 12)))((void*)(*(int*)(*(int*)arr + i * 4)));
		free((void*)(*(int*)arr));
		free(arr);
	}

	/// <summary>Open addressing over size 16-byte entries; an empty slot has key -1, a freed one -2.</summary>
	internal static lh_table* lh_table_new(int size, int name, int free_fn, int hash_fn, int equal_fn)
	{
		lh_table* t = (lh_table*)calloc(1u, 56u);
		*(int*)t = size;
		*(int*)((int)t + 28) = name;
		*(int*)((int)t + 40) = (int)calloc((uint)size, 16u);
		for (int i = 0; i < size; i++) *(int*)(*(int*)((int)t + 40) + i * 16) = -1;
		*(int*)((int)t + 44) = free_fn;
		*(int*)((int)t + 48) = hash_fn;
		*(int*)((int)t + 52) = equal_fn;
		return t;
	}

	internal static int lh_table_insert(lh_table* t, void* k, void* v)
	{
		if (*(int*)((int)t + 4) >= *(int*)t * 2 / 3) lh_table_resize(t, *(int*)t * 2);
		uint n = ((delegate*<void*, uint>)(*(int*)((int)t + 48)))(k) % (uint)(*(int*)t);
		while (*(int*)(*(int*)((int)t + 40) + n * 16) != -1 && *(int*)(*(int*)((int)t + 40) + n * 16) != -2)
			n = (n + 1) % (uint)(*(int*)t);
		lh_entry* e = (lh_entry*)(*(int*)((int)t + 40) + n * 16);
		*(int*)e = (int)k;
		*(int*)((int)e + 4) = (int)v;
		*(int*)((int)e + 8) = 0;
		*(int*)((int)e + 12) = *(int*)((int)t + 36);
		if (*(int*)((int)t + 36) != 0) *(int*)(*(int*)((int)t + 36) + 8) = (int)e;
		else *(int*)((int)t + 32) = (int)e;
		*(int*)((int)t + 36) = (int)e;
		*(int*)((int)t + 4) = *(int*)((int)t + 4) + 1;
		return 0;
	}

	internal static lh_entry* lh_table_lookup_entry(lh_table* t, void* k)
	{
		uint n = ((delegate*<void*, uint>)(*(int*)((int)t + 48)))(k) % (uint)(*(int*)t);
		for (int count = 0; count < *(int*)t; count++, n = (n + 1) % (uint)(*(int*)t))
		{
			lh_entry* e = (lh_entry*)(*(int*)((int)t + 40) + n * 16);
			if (*(int*)e == -1) return null;
			if (*(int*)e != -2 && ((delegate*<void*, void*, int>)(*(int*)((int)t + 52)))((void*)(*(int*)e), k) != 0) return e;
		}
		return null;
	}

	internal static int lh_table_delete_entry(lh_table* t, lh_entry* e)
	{
		if (*(int*)((int)t + 44) != 0) ((delegate*<lh_entry*, void>)(*(int*)((int)t + 44)))(e);
		if (*(int*)((int)e + 12) != 0) *(int*)(*(int*)((int)e + 12) + 8) = *(int*)((int)e + 8);
		else *(int*)((int)t + 32) = *(int*)((int)e + 8);
		if (*(int*)((int)e + 8) != 0) *(int*)(*(int*)((int)e + 8) + 12) = *(int*)((int)e + 12);
		else *(int*)((int)t + 36) = *(int*)((int)e + 12);
		*(int*)e = -2;
		*(int*)((int)e + 4) = 0;
		*(int*)((int)t + 4) = *(int*)((int)t + 4) - 1;
		return 0;
	}

	internal static void lh_table_free(lh_table* t)
	{
		if (*(int*)((int)t + 44) != 0)
			for (lh_entry* e = (lh_entry*)(*(int*)((int)t + 32)); e != null; e = (lh_entry*)(*(int*)((int)e + 8)))
				((delegate*<lh_entry*, void>)(*(int*)((int)t + 44)))(e);
		free((void*)(*(int*)((int)t + 40)));
		free(t);
	}
}
