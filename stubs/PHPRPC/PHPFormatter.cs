// Stand-in for PHPFormatter of the PHPRPC library (org.phprpc.util), which no package registry
// here serves. Written from its callers in DeploymentTools, with only the members they call:
// it writes and reads PHP's serialize format (N; b: i: d: s: a: O:).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace org.phprpc.util
{
    public class PHPFormatter
    {
        private Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// The encoding of strings; the lengths written by s: and O: count its bytes.
        /// </summary>
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public void Serialize(Stream stream, object graph)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, graph);
            byte[] bytes = encoding.GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads one value from the stream and leaves the stream just behind it.
        /// </summary>
        public object Deserialize(Stream stream)
        {
            int tag = stream.ReadByte();
            if (tag == 'N')
            {
                Expect(stream, ';');
                return null;
            }
            Expect(stream, ':');
            switch (tag)
            {
                case 'b':
                    return ReadUntil(stream, ';') == "1";
                case 'i':
                    long n = long.Parse(ReadUntil(stream, ';'), CultureInfo.InvariantCulture);
                    return n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n;
                case 'd':
                    return double.Parse(ReadUntil(stream, ';'), NumberStyles.Float, CultureInfo.InvariantCulture);
                case 's':
                    string s = ReadQuoted(stream);
                    Expect(stream, ';');
                    return s;
                case 'a':
                    Dictionary<object, object> items = ReadItems(stream);
                    List<object> list = new List<object>();
                    foreach (KeyValuePair<object, object> item in items)
                    {
                        if (item.Key.Equals(list.Count))
                            list.Add(item.Value);
                    }
                    return list.Count == items.Count ? (object)list : items;
                case 'O':
                    string className = ReadQuoted(stream);
                    Expect(stream, ':');
                    Dictionary<object, object> members = ReadItems(stream);
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type type = assembly.GetType(className);
                        if (type != null)
                            return PHPConvert.ChangeType(members, type);
                    }
                    return members;
            }
            throw new FormatException("not PHP serialized data: tag " + tag);
        }

        private void Write(StringBuilder sb, object value)
        {
            if (value == null)
            {
                sb.Append("N;");
                return;
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    sb.Append((bool)value ? "b:1;" : "b:0;");
                    return;
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                    sb.Append("i:").Append(Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture)).Append(';');
                    return;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    sb.Append("d:").Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture)).Append(';');
                    return;
                case TypeCode.Char: case TypeCode.String:
                    WriteQuoted(sb.Append("s:"), value.ToString());
                    sb.Append(';');
                    return;
            }
            IDictionary map = value as IDictionary;
            ICollection items = value as ICollection;
            if (map != null)
            {
                sb.Append("a:").Append(map.Count).Append(":{");
                foreach (DictionaryEntry entry in map)
                {
                    Write(sb, entry.Key);
                    Write(sb, entry.Value);
                }
            }
            else if (items != null)
            {
                sb.Append("a:").Append(items.Count).Append(":{");
                int i = 0;
                foreach (object item in items)
                {
                    sb.Append("i:").Append(i++).Append(';');
                    Write(sb, item);
                }
            }
            else
            {
                List<MemberInfo> members = PHPConvert.Members(value.GetType());
                WriteQuoted(sb.Append("O:"), value.GetType().FullName);
                sb.Append(':').Append(members.Count).Append(":{");
                foreach (MemberInfo member in members)
                {
                    Write(sb, member.Name);
                    Write(sb, member is FieldInfo ? ((FieldInfo)member).GetValue(value) : ((PropertyInfo)member).GetValue(value, null));
                }
            }
            sb.Append('}');
        }

        private void WriteQuoted(StringBuilder sb, string text)
        {
            sb.Append(encoding.GetByteCount(text)).Append(":\"").Append(text).Append('"');
        }

        private string ReadQuoted(Stream stream)
        {
            byte[] bytes = new byte[int.Parse(ReadUntil(stream, ':'), CultureInfo.InvariantCulture)];
            Expect(stream, '"');
            int read = 0, n;
            while (read < bytes.Length && (n = stream.Read(bytes, read, bytes.Length - read)) > 0)
                read += n;
            Expect(stream, '"');
            return encoding.GetString(bytes);
        }

        private Dictionary<object, object> ReadItems(Stream stream)
        {
            int count = int.Parse(ReadUntil(stream, ':'), CultureInfo.InvariantCulture);
            Expect(stream, '{');
            Dictionary<object, object> items = new Dictionary<object, object>();
            for (int i = 0; i < count; i++)
            {
                object key = Deserialize(stream);
                items[key] = Deserialize(stream);
            }
            Expect(stream, '}');
            return items;
        }

        private static string ReadUntil(Stream stream, char end)
        {
            StringBuilder sb = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) != end)
            {
                if (c < 0)
                    throw new FormatException("PHP serialized data ends before '" + end + "'");
                sb.Append((char)c);
            }
            return sb.ToString();
        }

        private static void Expect(Stream stream, char c)
        {
            if (stream.ReadByte() != c)
                throw new FormatException("PHP serialized data: '" + c + "' expected");
        }
    }
}
