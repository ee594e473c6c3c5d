/*
 * Parses JSON text into a tree of nodes and writes a tree back as compact JSON. Parse hands one
 * position, by reference, through ParseValue, ParseString, SkipSpace, Expect and NextItem, and
 * each of them moves it past what it read. Objects become JSONClass, arrays JSONArray, and strings
 * and bare tokens JSONData. A missing key or an out-of-range index reads as a fresh plain
 * JSONNode, whose null Text makes the As conversions fall back to 0, false or new empty
 * containers. ToString on each node type writes JSON with no spaces, and keys and strings are
 * quoted through Escape.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace com.zalrenix.server.simplejson
{
    /// <summary>
    /// A plain JSONNode stands for a missing key or index (and for a JSON null): it reads as empty,
    /// its string is null, its numbers 0, and AsObject/AsArray give new empty containers.
    /// </summary>
    public class JSONNode
    {
        /// <summary>
        /// The base indexer gives a new empty node on every read and drops writes, so
        /// node["a"]["b"] on a missing branch reads as empty instead of failing, and assigning
        /// through it changes nothing in the tree.
        /// </summary>
        public virtual JSONNode this[string aKey]
        {
            get { return new JSONNode(); }
            set { }
        }

        /// <summary>
        /// Only JSONArray answers by position; a JSONClass or JSONData also gives an empty node
        /// here.
        /// </summary>
        public virtual JSONNode this[int aIndex]
        {
            get { return new JSONNode(); }
        }

        public virtual int Count { get { return 0; } }

        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

        public virtual void Add(string aKey, JSONNode aItem) { }

        /// <summary>
        /// A keyless add passes an empty key: JSONArray ignores the key and appends, while
        /// JSONClass stores the item under "", so each keyless add replaces the one before.
        /// </summary>
        public virtual void Add(JSONNode aItem)
        {
            Add("", aItem);
        }

        /// <summary>
        /// Text is the raw value that the As conversions parse; it is null here, so every
        /// conversion of a plain node takes its fallback.
        /// </summary>
        internal virtual string Text { get { return null; } }

        public int AsInt
        {
            // Parses Text with the invariant culture and gives 0 for null, non-integer or
            // out-of-range text: "12" gives 12, while "12.5" or "3000000000" give 0.
            get { int v; return int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
        }

        public long AsLong
        {
            get { long v; return long.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
        }

        public float AsFloat
        {
            // The Float style accepts a decimal point and an exponent, so "1.5e2" gives 150;
            // unparsable text gives 0.
            get { float v; return float.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
        }

        public double AsDouble
        {
            get { double v; return double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
        }

        public bool AsBool
        {
            // bool.TryParse accepts true and false in any letter case; any other non-empty text
            // counts as true, so "0" or "no" give true, and only null or "" give false.
            get { bool v; return bool.TryParse(Text, out v) ? v : !string.IsNullOrEmpty(Text); }
        }

        public JSONArray AsArray
        {
            // Gives the node itself when it is an array, otherwise a new array outside the tree,
            // so adding to it does not change this node.
            get { return this as JSONArray ?? new JSONArray(); }
        }

        public JSONClass AsObject
        {
            get { return this as JSONClass ?? new JSONClass(); }
        }

        /// <summary>
        /// A string converts to a JSONData that is written quoted, which is how plain strings are
        /// passed to Add; a null string gives data that is written as null.
        /// </summary>
        public static implicit operator JSONNode(string aValue)
        {
            return new JSONData(aValue);
        }

        public static implicit operator string(JSONNode aNode)
        {
            // Yields the raw Text: null for a missing key or a container, and the bare text for
            // numbers and booleans, such as "12" or "true".
            return aNode == null ? null : aNode.Text;
        }

        public override string ToString()
        {
            // A plain node is written as JSON null, so a parsed null is written back the same way.
            return "null";
        }

        internal static string Escape(string aText)
        {
            // Wraps the text in quotes and escapes the quote, the backslash and the named control
            // characters; characters at or above a space, non-ASCII included, are written as they
            // are.
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in aText)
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
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }

        /// <summary>
        /// An object parses to a JSONClass, an array to a JSONArray, a string, number or boolean to
        /// a JSONData. Empty text gives null; malformed text throws.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            // The position starts at 0 and is shared with every helper, and each helper advances
            // it.
            int pos = 0;
            SkipSpace(aJSON, ref pos);
            if (pos == aJSON.Length)
                return null;
            JSONNode node = ParseValue(aJSON, ref pos);
            SkipSpace(aJSON, ref pos);
            // Only whitespace may follow the value: for "{} x" the value ends at 2, the spaces are
            // skipped to 3, and the parse throws "unexpected text at 3".
            if (pos != aJSON.Length)
                throw new FormatException("JSON: unexpected text at " + pos);
            return node;
        }

        private static void SkipSpace(string s, ref int pos)
        {
            // Any character that char.IsWhiteSpace accepts counts as space, not only the four JSON
            // whitespace characters.
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                pos++;
        }

        private static void Expect(string s, ref int pos, char c)
        {
            SkipSpace(s, ref pos);
            // Skips whitespace before the required character, and throws with the position when
            // the text ends or another character stands there.
            if (pos >= s.Length || s[pos] != c)
                throw new FormatException("JSON: '" + c + "' expected at " + pos);
            pos++;
        }

        /// <summary>
        /// A comma means another member or element follows. Anything else ends the caller's loop,
        /// and the caller's Expect then demands the closing bracket.
        /// </summary>
        private static bool NextItem(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos < s.Length && s[pos] == ',')
            {
                pos++;
                return true;
            }
            return false;
        }

        private static JSONNode ParseValue(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
                throw new FormatException("JSON: unexpected end");
            char c = s[pos];
            if (c == '{')
            {
                JSONClass obj = new JSONClass();
                pos++;
                SkipSpace(s, ref pos);
                // An empty object has to be caught before the member loop, because that loop
                // always reads a key first.
                if (pos < s.Length && s[pos] == '}')
                {
                    pos++;
                    return obj;
                }
                do
                {
                    SkipSpace(s, ref pos);
                    // Keys must be quoted strings; a repeated key keeps its last value, because
                    // Add overwrites.
                    string key = ParseString(s, ref pos);
                    Expect(s, ref pos, ':');
                    obj.Add(key, ParseValue(s, ref pos));
                } while (NextItem(s, ref pos));
                Expect(s, ref pos, '}');
                return obj;
            }
            if (c == '[')
            {
                JSONArray arr = new JSONArray();
                pos++;
                SkipSpace(s, ref pos);
                // An empty array is caught here, because the element loop always parses a value
                // first.
                if (pos < s.Length && s[pos] == ']')
                {
                    pos++;
                    return arr;
                }
                do
                {
                    // ParseValue skips leading whitespace itself, so this loop needs no SkipSpace
                    // of its own.
                    arr.Add(ParseValue(s, ref pos));
                } while (NextItem(s, ref pos));
                Expect(s, ref pos, ']');
                return arr;
            }
            if (c == '"')
                return new JSONData(ParseString(s, ref pos));
            int start = pos;
            // Anything else is a bare token that runs to whitespace or a structural character. Its
            // text is kept as it is and is parsed only when an As conversion reads it.
            while (pos < s.Length && ",:]}\"{[".IndexOf(s[pos]) < 0 && !char.IsWhiteSpace(s[pos]))
                pos++;
            string token = s.Substring(start, pos - start);
            // An empty token means a structural character stands where a value should be, as in
            // [1,] or {"a":}.
            if (token.Length == 0)
                throw new FormatException("JSON: value expected at " + pos);
            // A null becomes a plain node, which reads as missing and is written back as null.
            if (token == "null")
                return new JSONNode();
            return JSONData.Literal(token);
        }

        private static string ParseString(string s, ref int pos)
        {
            // Expects the position on the opening quote and leaves it just past the closing quote.
            if (pos >= s.Length || s[pos] != '"')
                throw new FormatException("JSON: string expected at " + pos);
            StringBuilder sb = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= s.Length)
                    throw new FormatException("JSON: unterminated string");
                char c = s[pos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                // A backslash as the last character leaves the string unterminated.
                if (pos >= s.Length)
                    throw new FormatException("JSON: unterminated string");
                c = s[pos++];
                switch (c)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (pos + 4 > s.Length)
                            throw new FormatException("JSON: bad \\u escape");
                        sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        pos += 4;
                        break;
                    // Any other escaped character stands for itself, which covers \", \\ and \/.
                    default: sb.Append(c); break;
                }
            }
        }
    }

    public class JSONClass : JSONNode
    {
        /// <summary>
        /// Keys are unique, so setting or adding under an existing key replaces its value.
        /// </summary>
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                // A missing key gives a fresh empty node that is not stored, so reading never adds
                // to the object.
                return m_Dict.TryGetValue(aKey, out node) ? node : new JSONNode();
            }
            set { m_Dict[aKey] = value; }
        }

        public override int Count { get { return m_Dict.Count; } }

        public override IEnumerable<JSONNode> Childs { get { return m_Dict.Values; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_Dict[aKey] = aItem;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it change this object.
        /// </summary>
        public Dictionary<string, JSONNode> getDictionary()
        {
            return m_Dict;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (KeyValuePair<string, JSONNode> pair in m_Dict)
            {
                // A length above 1 means something follows the opening brace, so a comma goes
                // before every member except the first.
                if (sb.Length > 1)
                    sb.Append(',');
                // A null value, which the setter or Add can store, is written as null.
                sb.Append(Escape(pair.Key)).Append(':').Append(pair.Value == null ? "null" : pair.Value.ToString());
            }
            return sb.Append('}').ToString();
        }
    }

    public class JSONArray : JSONNode
    {
        private List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            // A negative index or one past the end gives a fresh empty node instead of throwing.
            get { return aIndex >= 0 && aIndex < m_List.Count ? m_List[aIndex] : new JSONNode(); }
        }

        public override int Count { get { return m_List.Count; } }

        public override IEnumerable<JSONNode> Childs { get { return m_List; } }

        /// <summary>
        /// The key is ignored and elements are appended in order; ParseValue and the keyless Add
        /// both fill arrays this way.
        /// </summary>
        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        /// <summary>
        /// GetEnumerator lets foreach walk the elements directly.
        /// </summary>
        public IEnumerator<JSONNode> GetEnumerator()
        {
            return m_List.GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[");
            foreach (JSONNode node in m_List)
            {
                if (sb.Length > 1)
                    sb.Append(',');
                sb.Append(node == null ? "null" : node.ToString());
            }
            return sb.Append(']').ToString();
        }
    }

    /// <summary>
    /// A value kept as text. One made from a string is written as a JSON string; one made from a
    /// number or bool (or parsed from an unquoted token) is written bare, as a number or boolean.
    /// </summary>
    public class JSONData : JSONNode
    {
        private string m_Data;
        /// <summary>
        /// m_IsString decides quoting in ToString; it starts as true, so text from the string
        /// constructor is written quoted.
        /// </summary>
        private bool m_IsString = true;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        public JSONData(bool aData)
        {
            m_Data = aData ? "true" : "false";
            m_IsString = false;
        }

        public JSONData(int aData)
        {
            // The invariant culture keeps plain digits with a leading minus, so -5 becomes "-5"
            // and AsInt reads it back.
            m_Data = aData.ToString(CultureInfo.InvariantCulture);
            m_IsString = false;
        }

        /// <summary>
        /// Bare parsed tokens stay unquoted, so numbers and booleans keep their JSON type when
        /// written back.
        /// </summary>
        internal static JSONData Literal(string aToken)
        {
            JSONData data = new JSONData(aToken);
            data.m_IsString = false;
            return data;
        }

        internal override string Text { get { return m_Data; } }

        public override string ToString()
        {
            if (m_Data == null)
                return "null";
            // Only string data goes through Escape: a literal 12 is written as 12, while new
            // JSONData("12") is written as "12".
            return m_IsString ? Escape(m_Data) : m_Data;
        }
    }

    public static class JSON
    {
        /// <summary>
        /// Forwards to JSONNode.Parse, with the same results and exceptions.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
