// Stand-in for the Unity engine (UnityEngine): JsonUtility, written from the serializer's rules: the public and
// [SerializeField] fields of [Serializable] classes and structs, arrays and List<T>, enums as numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace UnityEngine
{
	public static class JsonUtility
	{
		const int MaxDepth = 10;

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			Type t = obj.GetType();
			if (t.IsPrimitive || t.IsEnum || obj is string || t.IsArray || obj is IList)
				throw new ArgumentException("JSON must represent an object type.");
			StringBuilder sb = new StringBuilder();
			WriteObject(sb, obj, t, prettyPrint, 0);
			return sb.ToString();
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			// Unity reads the text up to the first NUL.
			if (json != null && json.IndexOf('\0') >= 0) json = json.Substring(0, json.IndexOf('\0'));
			if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == null) throw new ArgumentNullException("type");
			object parsed = new Parser(json).ParseRoot();
			Dictionary<string, object> map = parsed as Dictionary<string, object>;
			if (map == null) throw new ArgumentException("JSON parse error: the document root must be an object.");
			// In this stub, a MonoBehaviour or ScriptableObject type is built through its
			// constructor or left uninitialized. Unity's FromJson throws an ArgumentException for
			// those types and leaves them to FromJsonOverwrite.
			object target = Create(type);
			Fill(target, map, 0);
			return target;
		}

		// ---- which fields ----

		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		static FieldInfo[] Fields(Type t)
		{
			FieldInfo[] r;
			if (s_Fields.TryGetValue(t, out r)) return r;
			List<Type> chain = new List<Type>();
			for (Type x = t; x != null && x != typeof(object) && x != typeof(ValueType) && x != typeof(Object) && x != typeof(MonoBehaviour) && x != typeof(ScriptableObject); x = x.BaseType)
				chain.Insert(0, x);
			List<FieldInfo> list = new List<FieldInfo>();
			foreach (Type x in chain)
				foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (!IsSupported(f.FieldType, true)) continue;
					list.Add(f);
				}
			r = list.ToArray();
			s_Fields[t] = r;
			return r;
		}

		static bool IsSupported(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			Type elem = ElementType(t);
			if (elem != null) return allowCollection && IsSupported(elem, false);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface) return false;
			return t.IsSerializable || t.Assembly == typeof(Object).Assembly && t.IsValueType;
		}

		static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		// ---- writing ----

		static void Indent(StringBuilder sb, bool pretty, int level)
		{
			if (!pretty) return;
			sb.Append('\n');
			sb.Append(' ', level * 4);
		}

		static void WriteObject(StringBuilder sb, object obj, Type t, bool pretty, int level)
		{
			sb.Append('{');
			bool first = true;
			if (level < MaxDepth)
			{
				foreach (FieldInfo f in Fields(t))
				{
					if (!first) sb.Append(',');
					first = false;
					Indent(sb, pretty, level + 1);
					WriteString(sb, f.Name);
					sb.Append(pretty ? ": " : ":");
					WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, level + 1);
				}
			}
			if (!first) Indent(sb, pretty, level);
			sb.Append('}');
		}

		static void WriteValue(StringBuilder sb, object v, Type t, bool pretty, int level)
		{
			if (t == typeof(string)) { WriteString(sb, (string)v ?? ""); return; }
			if (t == typeof(bool)) { sb.Append((bool)v ? "true" : "false"); return; }
			if (t == typeof(float)) { WriteFloat(sb, ((float)v).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (t == typeof(double)) { WriteFloat(sb, ((double)v).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (t == typeof(char)) { sb.Append((int)(char)v); return; }
			if (t.IsEnum) { sb.Append(System.Convert.ToInt64(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)); return; }
			if (t.IsPrimitive) { sb.Append(System.Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object o = v as Object;
				sb.Append("{\"instanceID\":").Append(o != null ? o.GetInstanceID() : 0).Append('}');
				return;
			}
			Type elem = ElementType(t);
			if (elem != null)
			{
				sb.Append('[');
				IList list = v as IList;
				bool first = true;
				if (list != null)
					foreach (object e in list)
					{
						if (!first) sb.Append(',');
						first = false;
						Indent(sb, pretty, level + 1);
						WriteValue(sb, e, elem, pretty, level + 1);
					}
				if (!first) Indent(sb, pretty, level);
				sb.Append(']');
				return;
			}
			if (v == null) v = Create(t);
			WriteObject(sb, v, t, pretty, level);
		}

		static void WriteFloat(StringBuilder sb, string s)
		{
			if (s == "NaN" || s.Contains("Infinity")) { sb.Append('"').Append(s).Append('"'); return; }
			sb.Append(s);
			if (s.IndexOf('.') < 0 && s.IndexOf('E') < 0) sb.Append(".0");
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		// ---- reading ----

		static object Create(Type t)
		{
			if (t.IsValueType) return Activator.CreateInstance(t);
			ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : FormatterServices.GetUninitializedObject(t);
		}

		static void Fill(object target, Dictionary<string, object> map, int depth)
		{
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				object raw;
				if (!map.TryGetValue(f.Name, out raw)) continue;
				object current = f.GetValue(target);
				bool ok;
				object v = Convert(raw, f.FieldType, current, depth, out ok);
				if (ok) f.SetValue(target, v);
			}
		}

		static object Convert(object raw, Type t, object current, int depth, out bool ok)
		{
			ok = true;
			if (t == typeof(string))
			{
				if (raw is string) return raw;
				if (raw is double) return ((double)raw).ToString("R", CultureInfo.InvariantCulture);
				if (raw is bool) return (bool)raw ? "true" : "false";
				ok = false;
				return null;
			}
			if (t == typeof(bool))
			{
				if (raw is bool) return raw;
				if (raw is double) return (double)raw != 0.0;
				ok = false;
				return null;
			}
			if (t.IsEnum || t.IsPrimitive)
			{
				double d;
				if (raw is double) d = (double)raw;
				else if (raw is bool) d = (bool)raw ? 1 : 0;
				else if (raw is string && double.TryParse((string)raw, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) { }
				else { ok = false; return null; }
				if (t.IsEnum) return Enum.ToObject(t, (long)d);
				if (t == typeof(float)) return (float)d;
				if (t == typeof(double)) return d;
				if (t == typeof(char)) return (char)(long)d;
				if (t == typeof(ulong)) return (ulong)d;
				return System.Convert.ChangeType((long)d, t, CultureInfo.InvariantCulture);
			}
			if (typeof(Object).IsAssignableFrom(t)) { ok = false; return null; }
			Type elem = ElementType(t);
			if (elem != null)
			{
				List<object> items = raw as List<object>;
				if (items == null) { ok = false; return null; }
				IList result;
				if (t.IsArray) result = Array.CreateInstance(elem, items.Count);
				else result = (IList)Activator.CreateInstance(t);
				for (int i = 0; i < items.Count; i++)
				{
					bool eok;
					object ev = Convert(items[i], elem, null, depth + 1, out eok);
					if (!eok) ev = elem.IsValueType ? Activator.CreateInstance(elem) : (elem == typeof(string) ? null : ev);
					if (t.IsArray) result[i] = ev; else result.Add(ev);
				}
				return result;
			}
			Dictionary<string, object> map = raw as Dictionary<string, object>;
			if (map == null || depth >= MaxDepth) { ok = false; return null; }
			object obj = current ?? Create(t);
			Fill(obj, map, depth + 1);
			return obj;
		}

		sealed class Parser
		{
			readonly string m_Text;
			int m_Pos;

			public Parser(string text) { m_Text = text; }

			public object ParseRoot()
			{
				object v = ParseValue();
				SkipWhite();
				if (m_Pos < m_Text.Length) throw Error("extra text after the root value");
				return v;
			}

			Exception Error(string what) { return new ArgumentException("JSON parse error: " + what + " at " + m_Pos + "."); }

			void SkipWhite()
			{
				while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos])) m_Pos++;
			}

			object ParseValue()
			{
				SkipWhite();
				if (m_Pos >= m_Text.Length) throw Error("unexpected end");
				char c = m_Text[m_Pos];
				if (c == '{') return ParseObject();
				if (c == '[') return ParseArray();
				if (c == '"') return ParseString();
				if (Match("true")) return true;
				if (Match("false")) return false;
				if (Match("null")) return null;
				return ParseNumber();
			}

			bool Match(string word)
			{
				if (string.CompareOrdinal(m_Text, m_Pos, word, 0, word.Length) != 0) return false;
				m_Pos += word.Length;
				return true;
			}

			Dictionary<string, object> ParseObject()
			{
				Dictionary<string, object> r = new Dictionary<string, object>();
				m_Pos++;
				SkipWhite();
				if (m_Pos < m_Text.Length && m_Text[m_Pos] == '}') { m_Pos++; return r; }
				while (true)
				{
					SkipWhite();
					if (m_Pos >= m_Text.Length || m_Text[m_Pos] != '"') throw Error("expected a member name");
					string key = ParseString();
					SkipWhite();
					if (m_Pos >= m_Text.Length || m_Text[m_Pos] != ':') throw Error("expected ':'");
					m_Pos++;
					r[key] = ParseValue();
					SkipWhite();
					if (m_Pos < m_Text.Length && m_Text[m_Pos] == ',') { m_Pos++; continue; }
					if (m_Pos < m_Text.Length && m_Text[m_Pos] == '}') { m_Pos++; return r; }
					throw Error("expected ',' or '}'");
				}
			}

			List<object> ParseArray()
			{
				List<object> r = new List<object>();
				m_Pos++;
				SkipWhite();
				if (m_Pos < m_Text.Length && m_Text[m_Pos] == ']') { m_Pos++; return r; }
				while (true)
				{
					r.Add(ParseValue());
					SkipWhite();
					if (m_Pos < m_Text.Length && m_Text[m_Pos] == ',') { m_Pos++; continue; }
					if (m_Pos < m_Text.Length && m_Text[m_Pos] == ']') { m_Pos++; return r; }
					throw Error("expected ',' or ']'");
				}
			}

			string ParseString()
			{
				StringBuilder sb = new StringBuilder();
				m_Pos++;
				while (m_Pos < m_Text.Length)
				{
					char c = m_Text[m_Pos++];
					if (c == '"') return sb.ToString();
					if (c != '\\') { sb.Append(c); continue; }
					if (m_Pos >= m_Text.Length) break;
					char e = m_Text[m_Pos++];
					switch (e)
					{
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'u':
							if (m_Pos + 4 > m_Text.Length) throw Error("bad \\u escape");
							sb.Append((char)int.Parse(m_Text.Substring(m_Pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
							m_Pos += 4;
							break;
						default: sb.Append(e); break;
					}
				}
				throw Error("unterminated string");
			}

			double ParseNumber()
			{
				int start = m_Pos;
				while (m_Pos < m_Text.Length && "+-0123456789.eE".IndexOf(m_Text[m_Pos]) >= 0) m_Pos++;
				double d;
				if (m_Pos == start || !double.TryParse(m_Text.Substring(start, m_Pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					throw Error("invalid value");
				return d;
			}
		}
	}
}
