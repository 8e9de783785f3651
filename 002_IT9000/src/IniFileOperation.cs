/*
 * Edits one key in an INI file: every line is read into a list, the section header is found or
 * appended, the key line is replaced or inserted, and the whole file is written back. A missing
 * file counts as empty, so the first write creates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IT9000
{
    /// <summary>
    /// 读写纯文本 INI 文件 (BaseConfig.ini 供仪器驱动读取)。
    /// Writes a plain INI file: [Section] lines followed by Key=Value lines.
    /// </summary>
    public class IniFileOperation
    {
        private string FsFileName;

        public IniFileOperation(string sFileName)
        {
            FsFileName = sFileName;
        }

        /// <summary>
        /// 写入一个键值; 节或键不存在时新增, 存在时替换。
        /// </summary>
        public void WriteValue(string sSection, string sKey, string sValue)
        {
            List<string> lines = new List<string>();
            if (File.Exists(FsFileName))
                lines.AddRange(File.ReadAllLines(FsFileName, Encoding.Default));

            string sHeader = "[" + sSection + "]";
            int iSection = lines.FindIndex(s => string.Equals(s.Trim(), sHeader, StringComparison.OrdinalIgnoreCase));
            if (iSection == -1)
            {
                lines.Add(sHeader);
                lines.Add(sKey + "=" + sValue);
            }
            else
            {
                int i = iSection + 1;
                for (; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
                {
                    int iEqual = lines[i].IndexOf('=');
                    // Only lines with '=' after at least one character count as keys; key names
                    // are compared trimmed and case-insensitively.
                    if (iEqual > 0 && string.Equals(lines[i].Substring(0, iEqual).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = sKey + "=" + sValue;
                        break;
                    }
                }
                // Reached when no key matched: i then points at the next header or past the end.
                // For "[A]", "x=1", "[B]", writing section A, key y, value 2 inserts "y=2" at
                // index 2, before "[B]".
                if (i >= lines.Count || lines[i].TrimStart().StartsWith("["))
                    lines.Insert(i, sKey + "=" + sValue);
            }
            // 不写 BOM: 驱动按纯文本读取
            File.WriteAllLines(FsFileName, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
