using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace EasyReplayWindows.Language
{
    /// <summary>
    /// 多言語化文字列（キーは英語。Languageフォルダの言語別テキストから取得し、無ければキーを返す）
    /// </summary>
    public static class LocalStringManager
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _tables = new Dictionary<string, Dictionary<string, string>>();

        public static bool IsJaJP()
        {
            return CultureInfo.CurrentUICulture.Name == "ja-JP";
        }

        public static string GetLocalString(string key)
        {
            return GetTable().TryGetValue(key, out string text) ? text : key;
        }

        public static string GetDateFormat()
        {
            return IsJaJP() ? "yyyy/MM/dd" : "MM/dd/yyyy";
        }

        public static string GetTimeFormat()
        {
            return "HH:mm";
        }

        private static Dictionary<string, string> GetTable()
        {
            string name = IsJaJP() ? "ja-JP" : "en-US";
            lock (_tables)
            {
                if (!_tables.TryGetValue(name, out var table))
                {
                    table = new Dictionary<string, string>();
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", name + ".txt");
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] columns = line.Split('\t');
                            if (columns.Length == 2 && !line.StartsWith("#"))
                            {
                                table[columns[0]] = columns[1].Replace("\\n", "\r\n");
                            }
                        }
                    }
                    _tables[name] = table;
                }
                return table;
            }
        }
    }
}
