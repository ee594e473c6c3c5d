// Stand-in for Unity's serializer: which fields are serialized, their values on creation, copying for Instantiate, and JsonUtility.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Serializer
	{
		/// <summary>
		/// Init and Clone stop descending after seven levels of nesting here, while Unity's
		/// serializer allows ten.
		/// </summary>
		const int MaxDepth = 7;
		static readonly ConcurrentDictionary<Type, FieldInfo[]> fields = new ConcurrentDictionary<Type, FieldInfo[]> ();
		static readonly Assembly engine = typeof (Object).Assembly;

		// Public or [SerializeField] instance fields of a serializable type, not readonly or [NonSerialized]; the stand-in's own state counts too.
		internal static FieldInfo[] Fields (Type type)
		{
			return fields.GetOrAdd (type, t => {
				var list = new List<FieldInfo> ();
				for (; t != null && t != typeof (object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined (typeof (SerializeField), false) || t.Assembly == engine) && IsSerializable (f.FieldType))
							list.Add (f);
				return list.ToArray ();
			});
		}

		static bool IsSerializable (Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof (string) || typeof (Object).IsAssignableFrom (t) || typeof (UnityEventBase).IsAssignableFrom (t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank () == 1 && IsElement (t.GetElementType ());
			if (t.IsGenericType)
				return t.GetGenericTypeDefinition () == typeof (List<>) && IsElement (t.GetGenericArguments () [0]);
			return (t.IsSerializable || t.IsValueType && t.Assembly == engine) && t != typeof (object) && !t.IsAbstract && !t.IsInterface && !typeof (Delegate).IsAssignableFrom (t);
		}

		static bool IsElement (Type t) { return !t.IsArray && !t.IsGenericType && IsSerializable (t); }

		static bool IsComposite (Type t) { return !t.IsPrimitive && !t.IsEnum && t != typeof (string) && !t.IsArray && !t.IsGenericType && !typeof (Object).IsAssignableFrom (t); }

		internal static object Create (Type type)
		{
			try {
				return Activator.CreateInstance (type, true);
			} catch (MissingMethodException) {
				return FormatterServices.GetUninitializedObject (type);
			}
		}

		// What Unity gives a new object's serialized fields: empty strings, arrays and lists, instances of serializable classes; Object references stay null.
		internal static void Init (object target, int depth)
		{
			foreach (FieldInfo f in Fields (target.GetType ())) {
				Type t = f.FieldType;
				object value = f.GetValue (target);
				if (value == null) {
					if (typeof (Object).IsAssignableFrom (t) || t.IsAbstract || depth >= MaxDepth)
						continue;
					value = t == typeof (string) ? "" : t.IsArray ? Array.CreateInstance (t.GetElementType (), 0) : Create (t);
					f.SetValue (target, value);
				}
				if (IsComposite (t) && depth < MaxDepth) {
					Init (value, depth + 1);
					if (t.IsValueType)
						f.SetValue (target, value);
				}
			}
		}

		internal static void Copy (object source, object target, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in Fields (source.GetType ()))
				f.SetValue (target, Clone (f.GetValue (source), map, depth));
		}

		// References into the copied tree point at the copies; UnityEvents start without the runtime listeners.
		static object Clone (object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || value is string || value.GetType ().IsPrimitive || value.GetType ().IsEnum)
				return value;
			var o = value as Object;
			if (o != null) {
				Object copy;
				return map.TryGetValue (o, out copy) ? copy : o;
			}
			if (value is UnityEventBase || depth >= MaxDepth)
				return Create (value.GetType ());
			var array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue (Clone (array.GetValue (i), map, depth + 1), i);
				return copy;
			}
			var list = value as IList;
			if (list != null) {
				var copy = (IList)Create (value.GetType ());
				foreach (object item in list)
					copy.Add (Clone (item, map, depth + 1));
				return copy;
			}
			object result = Create (value.GetType ());
			Copy (value, result, map, depth + 1);
			return result;
		}
	}

	public static class JsonUtility
	{
		sealed class Number
		{
			internal string text;
		}

		public static string ToJson (object obj)
		{
			if (obj == null)
				return "";
			var json = new StringBuilder ();
			Write (json, obj, obj.GetType (), 0);
			return json.ToString ();
		}

		public static void FromJsonOverwrite (string json, object objectToOverwrite)
		{
			int at = 0;
			var root = Parse (json ?? "", ref at) as Dictionary<string, object>;
			SkipSpace (json, ref at);
			if (root == null || at != json.Length)
				throw new ArgumentException ("JSON parse error: not a JSON object.");
			Apply (root, objectToOverwrite);
		}

		static void Write (StringBuilder json, object value, Type type, int depth)
		{
			if (type == typeof (string)) {
				json.Append ('"');
				foreach (char ch in (string)value ?? "")
					if (ch == '"' || ch == '\\')
						json.Append ('\\').Append (ch);
					else if (ch < ' ')
						json.Append ("\\u").Append (((int)ch).ToString ("x4"));
					else
						json.Append (ch);
				json.Append ('"');
			} else if (type == typeof (bool)) {
				json.Append ((bool)value ? "true" : "false");
			} else if (type.IsEnum) {
				json.Append (System.Convert.ToInt64 (value));
			} else if (type == typeof (float) || type == typeof (double)) {
				json.Append (((IFormattable)value).ToString ("R", CultureInfo.InvariantCulture));
			} else if (type.IsPrimitive) {
				json.Append (System.Convert.ToString (value, CultureInfo.InvariantCulture));
			} else if (typeof (Object).IsAssignableFrom (type)) {
				json.Append ("{\"instanceID\":").Append (value == null ? 0 : ((Object)value).GetInstanceID ()).Append ('}');
			} else if (type.IsArray || type.IsGenericType) {
				Type element = type.IsArray ? type.GetElementType () : type.GetGenericArguments () [0];
				json.Append ('[');
				int i = 0;
				foreach (object item in (IList)value ?? new object[0])
					Write (json.Append (i++ > 0 ? "," : ""), item, element, depth + 1);
				json.Append (']');
			} else {
				json.Append ('{');
				if (depth < 10) {
					value = value ?? Serializer.Create (type);
					int i = 0;
					foreach (FieldInfo f in Serializer.Fields (type)) {
						json.Append (i++ > 0 ? ",\"" : "\"").Append (f.Name).Append ("\":");
						Write (json, f.GetValue (value), f.FieldType, depth + 1);
					}
				}
				json.Append ('}');
			}
		}

		static void Apply (Dictionary<string, object> json, object target)
		{
			foreach (FieldInfo f in Serializer.Fields (target.GetType ())) {
				object value;
				if (json.TryGetValue (f.Name, out value))
					f.SetValue (target, Convert (value, f.FieldType, f.GetValue (target)));
			}
		}

		// Values of the wrong kind leave the field as it was.
		static object Convert (object value, Type type, object current)
		{
			var number = value as Number;
			var items = value as List<object>;
			var fields = value as Dictionary<string, object>;
			if (typeof (Object).IsAssignableFrom (type))
				return current;
			if (type == typeof (string))
				return value is string ? value : current;
			if (type == typeof (bool))
				return value is bool ? value : current;
			if (type.IsEnum || type.IsPrimitive) {
				if (number == null)
					return current;
				bool real = type == typeof (float) || type == typeof (double);
				object parsed = real ? (object)double.Parse (number.text, NumberStyles.Float, CultureInfo.InvariantCulture) : decimal.Parse (number.text, NumberStyles.Float, CultureInfo.InvariantCulture);
				return type.IsEnum ? Enum.ToObject (type, System.Convert.ToInt64 (parsed)) : System.Convert.ChangeType (parsed, type, CultureInfo.InvariantCulture);
			}
			if (type.IsArray || type.IsGenericType) {
				if (items == null)
					return current;
				Type element = type.IsArray ? type.GetElementType () : type.GetGenericArguments () [0];
				IList result = type.IsArray ? Array.CreateInstance (element, items.Count) : (IList)Serializer.Create (type);
				for (int i = 0; i < items.Count; i++) {
					object item = Convert (items [i], element, null);
					if (type.IsArray)
						result [i] = item;
					else
						result.Add (item);
				}
				return result;
			}
			if (fields == null)
				return current;
			if (current == null) {
				current = Serializer.Create (type);
				Serializer.Init (current, 0);
			}
			Apply (fields, current);
			return current;
		}

		static void SkipSpace (string s, ref int at)
		{
			while (at < s.Length && char.IsWhiteSpace (s [at]))
				at++;
		}

		static Exception Error (int at) { return new ArgumentException ("JSON parse error at " + at + "."); }

		static object Parse (string s, ref int at)
		{
			SkipSpace (s, ref at);
			if (at >= s.Length)
				throw Error (at);
			char c = s [at];
			if (c == '{' || c == '[') {
				var fields = new Dictionary<string, object> ();
				var items = new List<object> ();
				char close = c == '{' ? '}' : ']';
				at++;
				SkipSpace (s, ref at);
				if (at < s.Length && s [at] == close) {
					at++;
				} else {
					while (true) {
						if (c == '{') {
							var key = Parse (s, ref at) as string;
							SkipSpace (s, ref at);
							if (key == null || at >= s.Length || s [at++] != ':')
								throw Error (at);
							fields [key] = Parse (s, ref at);
						} else {
							items.Add (Parse (s, ref at));
						}
						SkipSpace (s, ref at);
						if (at >= s.Length)
							throw Error (at);
						char next = s [at++];
						if (next == close)
							break;
						if (next != ',')
							throw Error (at);
					}
				}
				return c == '{' ? (object)fields : items;
			}
			if (c == '"') {
				var text = new StringBuilder ();
				for (at++; at < s.Length && s [at] != '"'; at++) {
					if (s [at] != '\\') {
						text.Append (s [at]);
						continue;
					}
					if (++at >= s.Length)
						throw Error (at);
					char e = s [at];
					if (e == 'u' && at + 4 < s.Length) {
						text.Append ((char)int.Parse (s.Substring (at + 1, 4), NumberStyles.HexNumber));
						at += 4;
					} else {
						text.Append (e == 'n' ? '\n' : e == 't' ? '\t' : e == 'r' ? '\r' : e == 'b' ? '\b' : e == 'f' ? '\f' : e);
					}
				}
				if (at++ >= s.Length)
					throw Error (at);
				return text.ToString ();
			}
			foreach (string word in new[] { "true", "false", "null" })
				if (string.CompareOrdinal (s, at, word, 0, word.Length) == 0) {
					at += word.Length;
					return word == "null" ? null : (object)(word == "true");
				}
			int start = at;
			while (at < s.Length && "+-0123456789.eE".IndexOf (s [at]) >= 0)
				at++;
			double unused;
			string number = s.Substring (start, at - start);
			if (!double.TryParse (number, NumberStyles.Float, CultureInfo.InvariantCulture, out unused))
				throw Error (start);
			return new Number { text = number };
		}
	}
}
