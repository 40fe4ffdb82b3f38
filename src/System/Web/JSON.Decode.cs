/*
 * Parses JSON-like text into plain collections. Objects become a Hashtable with string keys,
 * arrays an ArrayList, strings a string, and numbers an int, long or double; true, false and null
 * become their .NET values. ReadValue looks at the first non-space character and recurses. Every
 * reader takes the remaining text by ref and removes what it consumed from the front, so helpers
 * must be called in order on the same string. Single-quoted strings and unquoted names are
 * accepted as well as standard JSON.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Globalization;


namespace System.Web
{
    public class JSON
    {
        /// <summary>
        /// Reads one value from the start and ignores any text after it, so [1,2] x yields a
        /// two-item list.
        /// </summary>
        public static object Decode(string json)
        {
            return ReadValue(ref json);
        }

        /// <summary>
        /// Same splitting as in the album API: backslash and 'u' both act as separators, leaving
        /// the hex runs, each parsed as one code point.
        /// </summary>
        public static string UCodeToString(string ucodes)
        {
            StringBuilder sb = new StringBuilder();
            string[] us = ucodes.Split(@"\u".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in us)
            {
                int ud = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                string str = Char.ConvertFromUtf32(ud);
                sb.Append(str);
            }
            return sb.ToString();
        }

        //----------------------------------------------------------------------------------
        // 获取匹配字符的索引
        // 比如找到这个字符串的引号的反引号 "i\"i"
        // GetEndMatchedCharIndex结果为 5
        //----------------------------------------------------------------------------------
        private static int GetEndMatchedCharIndex(string s, char c)
        {
            for (int i = 1; i < s.Length; i++)
            {
                // A backslash escapes the character after it, so that character is skipped and
                // only an unescaped quote ends the string. For "i\"i" the result is 5.
                if (s[i] == '\\')
                {
                    i++;
                }
                else if (s[i] == c)
                {
                    return i;
                }
            }
            // Reached when no unescaped closing quote remains, as with an unterminated string.
            throw new Exception("Read string value error.");
        }

        //----------------------------------------------------------------------------------
        // 判断数组或对象后面是否还有数据值
        //----------------------------------------------------------------------------------
        private static bool HasMoreMembers(ref string json)
        {
            // Trimming first lets whitespace sit before a comma. Text that ends right after a
            // member, with no closing bracket, fails here with an index error.
            json = json.Trim();
            if (json[0] == ',')
            {
                json = json.Remove(0, 1);
                return true;
            }
            else
            {
                // Anything else, normally the closing bracket, is left for the caller to remove.
                return false;
            }
        }

        //----------------------------------------------------------------------------------
        // 读取名称
        //----------------------------------------------------------------------------------
        private static string ReadName(ref string json)
        {
            json = json.Trim();
            // A quoted name is read as a string, so spaces and colons inside the quotes are kept.
            string quoted = json[0] == '"' || json[0] == '\'' ? (string)ReadValue(ref json) : null;
            // For a quoted name the quotes are already consumed, so this finds the colon after the
            // name; an unquoted name ends at the first colon.
            int i = json.IndexOf(':');
            if (i == -1)
            {
                throw new Exception("Read name error.");
            }
            string name = json.Substring(0, i);
            json = json.Remove(0, i + 1);
            // Whitespace and both kinds of quotes are stripped anywhere in an unquoted name.
            name = System.Text.RegularExpressions.Regex.Replace(name, "[\\s\"\']", "");
            return quoted ?? name;
        }


        //----------------------------------------------------------------------------------
        // 解码HTML
        //----------------------------------------------------------------------------------
        private static string HtmlDecode(string s)
        {
            // Escaped backslashes split the text first and are joined back as single ones, so a
            // backslash they yield never starts another escape.
            if (s.Contains("\\\\"))
            {
                return string.Join("\\", Array.ConvertAll(s.Split(new string[] { "\\\\" }, StringSplitOptions.None), HtmlDecode));
            }
            s = s.Replace("\\'", "\'");
            s = s.Replace("\\\"", "\"");
            s = s.Replace("\\/", "/");
            s = s.Replace("\\b", "\b");
            s = s.Replace("\\f", "\f");
            s = s.Replace("\\n", "\n");
            s = s.Replace("\\r", "\r");
            s = s.Replace("\\t", "\t");
            for (System.Text.RegularExpressions.Match m = Regex.Match(s, @"\\u([0-9a-fA-F]{4})"); m.Success; m = m.NextMatch())
            {
                int ud = int.Parse(m.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
                // Each match replaces every occurrence of the same escape at once, so repeats are
                // handled in one pass. Each escape is one UTF-16 unit, so a surrogate pair is
                // written as two escapes.
                s = s.Replace(m.Value, ((char)ud).ToString());
            }
            return s;
        }

        //----------------------------------------------------------------------------------
        // 读取值
        //----------------------------------------------------------------------------------
        private static object ReadValue(ref string json)
        {
            // The first character decides the kind of value; empty input throws an index error
            // here.
            json = json.Trim();
            char firstChar = json[0];
            switch (firstChar)
            {
                case '\'':
                case '"': //如果为字符串
                    {
                        string str = null;
                        int i = GetEndMatchedCharIndex(json, firstChar);
                        // The text between the quotes is taken raw, so "a\"b" yields a\"b, which
                        // decoding then turns into a"b.
                        str = json.Substring(1, i - 1);
                        json = json.Remove(0, i + 1);
                        str = HtmlDecode(str);
                        return str;
                    }
                case '[': //如果为数组
                    json = json.Remove(0, 1);
                    json = json.Trim();
                    ArrayList al = new ArrayList();
                    // An empty array is checked first, because ReadValue cannot start on ']'.
                    if (json[0] != ']')
                    {
                        do
                        {
                            object va = ReadValue(ref json);
                            al.Add(va);
                        }
                        while (HasMoreMembers(ref json));
                    }
                    // Drops the closing bracket, which the member loop has left at the front.
                    json = json.Remove(0, 1);
                    return al;
                case '{': //如果为对象
                    json = json.Remove(0, 1);
                    json = json.Trim();
                    Hashtable ht = new Hashtable();
                    if (json[0] != '}')
                    {
                        do
                        {
                            string na = ReadName(ref json);
                            object va = ReadValue(ref json);
                            // Hashtable.Add throws on a repeated key, so an object with a
                            // duplicate name fails to parse.
                            ht.Add(na, va);
                        }
                        while (HasMoreMembers(ref json));
                    }
                    json = json.Remove(0, 1);
                    return ht;
                default:
                    // The pattern runs on a lower-cased copy so that TRUE or 1E5 are recognized,
                    // and the matched length is then removed from the original text. For example,
                    // 42} yields int 42, 1.5} yields double 1.5, and 3000000000 exceeds int and
                    // yields a long.
                    Match m = Regex.Match(json.ToLower(), @"^[+\-0-9truefalsn.]+");
                    if (m.Success)
                    {
                        string str = m.Value;
                        json = json.Remove(0, str.Length);
                        str = str.ToLower().Trim();
                        if (str == "true" || str == "false")
                        {
                            return bool.Parse(str);
                        }
                        if (str == "null")
                        {
                            return null;
                        }
                        // Any '.' or 'e' makes a double, parsed with the invariant culture so that
                        // '.' is always the decimal point.
                        if (str.Contains(".") || str.Contains("e"))
                        {
                            return Double.Parse(str, CultureInfo.InvariantCulture);
                        }
                        // Numbers without a '.' or an exponent are ints, or longs when larger.
                        int number;
                        if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                        {
                            return number;
                        }
                        return long.Parse(str, CultureInfo.InvariantCulture);
                    }
                    // Text that starts with any character outside the number and literal set ends
                    // up here.
                    throw new Exception("Parse number is error.");
            }
        }

    }

}
