/*
 * Each public operation takes one shared lock, reads the whole file into a list of lines, and
 * finds the section and key by scanning that list; writes then save the whole list back.
 * FindSection, SectionEnd and FindKey return line indexes, with -1 meaning not found. A section
 * runs from its header to the next header or the end of the file. A missing file reads as empty
 * and is created by the first write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace HotelSystemORM.Unitl
{
    /// <summary>
    /// INI文件读写。Managed code for the Windows INI format ([section] lines, then key=value
    /// lines), since the Windows profile API is not there under Mono. Section and key names match
    /// case-insensitively as that API does; the file is UTF-8, so Chinese group names survive.
    /// </summary>
    public class IniFiles
    {
        /// <summary>
        /// Static, so every instance in the process shares it, even for different files; it does
        /// nothing about other processes editing the file.
        /// </summary>
        private static readonly object fileLock = new object();
        public string FileName;

        public IniFiles(string FileName)
        {
            this.FileName = FileName;
        }

        public bool ExistINIFile()
        {
            return File.Exists(FileName);
        }

        //读取值，不存在时返回空
        public string IniReadValue(string Section, string Key)
        {
            lock (fileLock)
            {
                List<string> lines = ReadLines();
                int index = FindKey(lines, Section, Key);
                // The value is everything after the first '=', trimmed: "Port = 80 " gives "80",
                // and "a=b=c" under key a gives "b=c".
                return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
            }
        }

        //写入值，文件、段、键不存在时创建
        public void IniWriteValue(string Section, string Key, string Value)
        {
            lock (fileLock)
            {
                List<string> lines = ReadLines();
                int index = FindKey(lines, Section, Key);
                if (index >= 0)
                {
                    // The line is rebuilt as Key=Value, dropping the spacing and the key's letter
                    // case it had before.
                    lines[index] = Key + "=" + Value;
                }
                else
                {
                    int start = FindSection(lines, Section);
                    if (start < 0)
                    {
                        // A new section is appended at the end of the file.
                        lines.Add("[" + Section + "]");
                        lines.Add(Key + "=" + Value);
                    }
                    else
                    {
                        // After the section's last key, before any blank lines that close it.
                        int end = SectionEnd(lines, start);
                        // Example with lines [a], x=1, blank, [b]: SectionEnd gives the index of
                        // [b], the loop steps back over the blank line, and the new key lands
                        // right after x=1.
                        while (end > start + 1 && lines[end - 1].Trim() == "")
                        {
                            end--;
                        }
                        lines.Insert(end, Key + "=" + Value);
                    }
                }
                // UTF8Encoding(false) writes no byte-order mark.
                File.WriteAllLines(FileName, lines, new UTF8Encoding(false));
            }
        }

        //读取所有段名，按文件顺序
        public List<string> iniReadAllSections()
        {
            lock (fileLock)
            {
                List<string> sections = new List<string>();
                foreach (string line in ReadLines())
                {
                    string name = SectionName(line);
                    if (name != null)
                    {
                        sections.Add(name);
                    }
                }
                return sections;
            }
        }

        //删除整个段
        public void IniDeleteSection(string Section, string Key)
        {
            lock (fileLock)
            {
                List<string> lines = ReadLines();
                int start = FindSection(lines, Section);
                if (start < 0)
                {
                    return;
                }
                // Removes the header and every line up to the next header, comment and blank lines
                // included.
                lines.RemoveRange(start, SectionEnd(lines, start) - start);
                File.WriteAllLines(FileName, lines, new UTF8Encoding(false));
            }
        }

        private List<string> ReadLines()
        {
            return File.Exists(FileName) ? new List<string>(File.ReadAllLines(FileName, Encoding.UTF8)) : new List<string>();
        }

        private static string SectionName(string line)
        {
            string text = line.Trim();
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                // Spaces just inside the brackets are dropped, so "[ setup ]" matches setup.
                return text.Substring(1, text.Length - 2).Trim();
            }
            return null;
        }

        private static int FindSection(List<string> lines, string Section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // The first matching header wins, so reads and writes never reach a later header
                // of the same name.
                if (string.Equals(SectionName(lines[i]), Section.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int SectionEnd(List<string> lines, int start)
        {
            int end = start + 1;
            while (end < lines.Count && SectionName(lines[end]) == null)
            {
                end++;
            }
            return end;
        }

        private static int FindKey(List<string> lines, string Section, string Key)
        {
            int start = FindSection(lines, Section);
            if (start < 0)
            {
                return -1;
            }
            for (int i = start + 1; i < SectionEnd(lines, start); i++)
            {
                int eq = lines[i].IndexOf('=');
                // Skips lines without '=', lines that start with it (eq is 0) and lines whose
                // first non-space character is ';'; the first matching key in the section wins.
                if (eq > 0 && !lines[i].TrimStart().StartsWith(";") && string.Equals(lines[i].Substring(0, eq).Trim(), Key.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// 列表双缓冲：ListView.DoubleBuffered is protected, so it is switched through reflection.
    /// </summary>
    public static class DoubleBufferListView
    {
        public static void DoubleBufferedListView(ListView lv, bool flag)
        {
            // BindingFlags.NonPublic is needed because the property is protected on Control; the
            // PropertyInfo taken from Control sets it on the ListView passed in.
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lv, flag, null);
        }
    }
}
