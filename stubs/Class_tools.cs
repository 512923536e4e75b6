// Stand-in for the tool library (namespace Class_tools): logging, XML settings and text helpers,
// written from the plans' calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace Class_tools
{
    public enum LogRank { Trace, Warn, Error, ERROR, Error_, 重要 }

    public delegate void LogHandler(LogRank rank, string format, params object[] args);

    public static class Tu_System
    {
        /// <summary>Writes the rank and the formatted line to standard error, unless replaced.</summary>
        public static LogHandler log = (rank, format, args) => Console.Error.WriteLine(rank + " " + string.Format(format, args));
    }

    public static class Class_Serialize
    {
        public static string XmlSerializeObject(object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>Reads the XML into an object of obj's type; null, logged, when it can't be read.</summary>
        public static object XmlDeserialization(string xml, object obj)
        {
            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    return new XmlSerializer(obj.GetType()).Deserialize(reader);
                }
            }
            catch (InvalidOperationException e)
            {
                Tu_System.log(LogRank.Error, "[{0}] {1}", "XmlDeserialization", e.Message);
                return null;
            }
        }
    }

    public static class Tu_string
    {
        /// <summary>The object's text split at commas, or at the separators given, without empty items.</summary>
        public static List<string> ObjectToListString(object obj, params string[] separators)
        {
            return Convert.ToString(obj).Split(separators.Length > 0 ? separators : new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>The items joined, each left-padded to width with pad when width is above 0.</summary>
        public static string JoinList<T>(IEnumerable<T> list, string separator = ",", int width = -1, char pad = '0')
        {
            return string.Join(separator, list.Select(item => width > 0 ? item.ToString().PadLeft(width, pad) : item.ToString()));
        }

        public static double TryParseDouble(string s, bool b = true)
        {
            double value;
            return double.TryParse(s, out value) ? value : 0;
        }

        public static int TryParseInt(string s, bool b = true)
        {
            int value;
            return int.TryParse(s, out value) ? value : 0;
        }

        /// <summary>The text before the first mark; empty without one.</summary>
        public static string GetLeft_k(string s, string mark)
        {
            int at = s.IndexOf(mark, StringComparison.Ordinal);
            return at < 0 ? "" : s.Substring(0, at);
        }

        /// <summary>The text after the first mark; empty without one.</summary>
        public static string GetRight_K(string s, string mark, bool b = true)
        {
            int at = s.IndexOf(mark, StringComparison.Ordinal);
            return at < 0 ? "" : s.Substring(at + mark.Length);
        }

        public static bool StartsWith_K(string s, params string[] prefixes)
        {
            return prefixes.Any(prefix => s.StartsWith(prefix, StringComparison.Ordinal));
        }

        public static bool IsNumber_K(string s)
        {
            return !string.IsNullOrEmpty(s) && s.All(c => c >= '0' && c <= '9');
        }

        [DllImport("libopencc.so.1.1")]
        private static extern IntPtr opencc_open(string configFileName);

        [DllImport("libopencc.so.1.1")]
        private static extern IntPtr opencc_convert_utf8(IntPtr opencc, byte[] input, UIntPtr length);

        [DllImport("libopencc.so.1.1")]
        private static extern void opencc_convert_utf8_free(IntPtr str);

        [DllImport("libopencc.so.1.1")]
        private static extern int opencc_close(IntPtr opencc);

        /// <summary>Simplified Chinese to Traditional, by Debian's libopencc.</summary>
        public static string ToTraditionalChinese(string s)
        {
            IntPtr opencc = opencc_open("s2t.json");
            byte[] input = Encoding.UTF8.GetBytes(s);
            IntPtr output = opencc_convert_utf8(opencc, input, (UIntPtr)input.Length);
            try
            {
                int length = 0;
                while (Marshal.ReadByte(output, length) != 0)
                {
                    length++;
                }
                byte[] bytes = new byte[length];
                Marshal.Copy(output, bytes, 0, length);
                return Encoding.UTF8.GetString(bytes);
            }
            finally
            {
                opencc_convert_utf8_free(output);
                opencc_close(opencc);
            }
        }
    }
}
