using System;
using System.Collections.Generic;
using System.IO;

namespace EasyReplayWindows.Operation.DataClass
{
    /// <summary>
    /// 記録一覧の1件
    /// </summary>
    public class RecordHeader
    {
        /// <summary>
        /// 記録No（-1は未保存）
        /// </summary>
        public int RecordNo = -1;

        public string RecordName = "";

        /// <summary>
        /// 最終実行日時（MinValueは未実行）
        /// </summary>
        public DateTime LastExecuteDate = DateTime.MinValue;

        public List<AutoReplayDetail> Timers = new List<AutoReplayDetail>();
    }

    /// <summary>
    /// 記録一覧
    /// </summary>
    public class RecordList
    {
        private static string FileName => Path.Combine(Constants.RECORD_FILE_PATH_ROOT, "RecordList.xml");

        public List<RecordHeader> RecordHeaders = new List<RecordHeader>();

        public static RecordList ReadXML()
        {
            return XmlFile.Read<RecordList>(FileName);
        }

        public void SaveXML()
        {
            XmlFile.Save(FileName, this);
        }
    }
}
