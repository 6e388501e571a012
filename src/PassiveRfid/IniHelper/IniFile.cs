/*
 * Keeps settings in an INI text file by loading every line on each call; nothing is cached, so
 * each read goes to disk and each write rewrites the whole file. FindKey finds a key by tracking
 * the last section header it passed, and both the getters and WriteValue rely on it. Matching of
 * section and key names is case-sensitive and ignores surrounding whitespace.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IniHelper
{
    /// <summary>
    /// INI 设置文件: [节] 下的 键=值 行。文件或键不存在时返回默认值; 写入时保留其它节和键。
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        public string GetString(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0) return defaultValue;
            string line = lines[index];
            // The value is everything after the first '=', trimmed: "port = 9600" gives "9600",
            // and "a=b=c" gives "b=c".
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public int GetInt32(string section, string key, int defaultValue)
        {
            int value;
            // A missing key yields "", which fails to parse, so both a missing key and a
            // non-numeric value such as "12abc" return defaultValue.
            return Int32.TryParse(GetString(section, key, ""), out value) ? value : defaultValue;
        }

        public void WriteValue(string section, string key, int value)
        {
            WriteValue(section, key, value.ToString());
        }

        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                // The existing line is replaced with key=value, dropping any spacing it had around
                // '='.
                lines[index] = key + "=" + value;
            }
            else
            {
                // If a section header is repeated, FindIndex takes the first one.
                int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    start = lines.Count - 1;
                }
                // 新键放在该节最后一行之后
                int end = start + 1;
                while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
                // For lines [a], x=1, [b], writing key y in section a stops end at index 2, giving
                // [a], x=1, y=..., [b]. Any blank lines at the end of the section come before the
                // new key.
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        private List<string> ReadLines()
        {
            // A missing file reads as no lines, so the getters return their defaults and
            // WriteValue creates the file.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        /// <summary>
        /// 节 section 中键 key 所在的行号, 没有时为 -1
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // Each header line resets inSection, so a key with the same name in a later
                    // section is not matched.
                    inSection = line == "[" + section + "]";
                }
                else if (inSection && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
