/*
 * Looks up one value in a Shift_JIS INI file. It scans the lines in order and tracks the most
 * recent [section] header. It returns the first key=value match in the requested section,
 * comparing section and key names case-insensitively.
 */
using System.IO;
using System.Text;

namespace IPXViewer
{
    /// <summary>
    /// INIファイルの読み込み
    /// </summary>
    public static class clsIniFile
    {
        /// <summary>
        /// [strSection] の strKey の値を返す。ファイル、セクション、キーがなければ strDefault を返す
        /// </summary>
        public static string GetString(string strSection, string strKey, string strDefault, string strFilePath)
        {
            if (!File.Exists(strFilePath)) { return strDefault; }

            var strCurrentSection = string.Empty;
            foreach (var strLine in File.ReadAllLines(strFilePath, Encoding.GetEncoding("shift_jis")))
            {
                var strTrim = strLine.Trim();
                if (strTrim.StartsWith("[") && strTrim.EndsWith("]"))
                {
                    // Example: the line "[ Main ]" sets the section to "Main", and later lines
                    // belong to it until the next header.
                    strCurrentSection = strTrim.Substring(1, strTrim.Length - 2).Trim();
                    continue;
                }

                var intEqual = strTrim.IndexOf('=');
                // Lines without '=' and lines outside the wanted section are skipped.
                if (intEqual < 0 || string.Compare(strCurrentSection, strSection, true) != 0) { continue; }

                if (string.Compare(strTrim.Substring(0, intEqual).Trim(), strKey, true) == 0)
                {
                    // Everything after the first '=' is the value, so "path = a=b" yields "a=b".
                    return strTrim.Substring(intEqual + 1).Trim();
                }
            }

            return strDefault;
        }
    }
}
