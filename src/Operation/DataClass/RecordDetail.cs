using System.Collections.Generic;
using System.IO;

namespace EasyReplayWindows.Operation.DataClass
{
    /// <summary>
    /// 記録内容
    /// </summary>
    public class RecordDetail
    {
        public int RecordNo = -1;

        public List<OperationData> Operations = new List<OperationData>();

        public static string GetFileName(int recordNo)
        {
            return Path.Combine(Constants.RECORD_FILE_PATH_ROOT, $"Record_{recordNo}.xml");
        }

        public static RecordDetail ReadXML(int recordNo)
        {
            RecordDetail detail = XmlFile.Read<RecordDetail>(GetFileName(recordNo));
            detail.RecordNo = recordNo;
            return detail;
        }

        public void SaveXML()
        {
            XmlFile.Save(GetFileName(RecordNo), this);
        }

        public static void DeleteFile(int recordNo)
        {
            File.Delete(GetFileName(recordNo));
        }
    }

    /// <summary>
    /// 記録内容の1操作
    /// </summary>
    public class OperationData
    {
        public int No;

        public OperationBase MainOperation;
    }
}
