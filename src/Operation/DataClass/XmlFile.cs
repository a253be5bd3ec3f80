using System.IO;
using System.Xml.Serialization;

namespace EasyReplayWindows.Operation.DataClass
{
    /// <summary>
    /// XMLファイルの読み書き
    /// </summary>
    internal static class XmlFile
    {
        /// <summary>
        /// ファイルが無い場合は空のデータを返す
        /// </summary>
        public static T Read<T>(string path) where T : new()
        {
            if (!File.Exists(path))
            {
                return new T();
            }
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void Save<T>(string path, T data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, data);
            }
        }
    }
}
