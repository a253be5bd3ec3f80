using EasyReplayWindows.Operation.DataClass;
using System.Xml.Serialization;

namespace EasyReplayWindows.Operation
{
    /// <summary>
    /// 操作内容の基底クラス
    /// </summary>
    [XmlInclude(typeof(Sleep))]
    [XmlInclude(typeof(WaitUntilFileExists))]
    [XmlInclude(typeof(FileDelete))]
    [XmlInclude(typeof(LoopStart))]
    [XmlInclude(typeof(LoopEnd))]
    [XmlInclude(typeof(Mouse))]
    [XmlInclude(typeof(Keyboard))]
    public abstract class OperationBase
    {
        /// <summary>
        /// 記録時の画像
        /// </summary>
        public ImageData ImageData;

        /// <summary>
        /// 再生時の画像
        /// </summary>
        public ImageData PlayedImage;

        /// <summary>
        /// 説明（多言語化キー）
        /// </summary>
        [XmlIgnore]
        public abstract string OperationDescription { get; }

        /// <summary>
        /// 操作名（多言語化キー）
        /// </summary>
        public abstract string GetOperationName();
    }

    /// <summary>
    /// 待機
    /// </summary>
    public class Sleep : OperationBase
    {
        /// <summary>
        /// 待機時間（ミリ秒）
        /// </summary>
        public int SleepTime = 2000;

        public override string OperationDescription => "Waits for the specified number of seconds";

        public override string GetOperationName() => "Wait";
    }

    /// <summary>
    /// ファイルが存在するまで待機
    /// </summary>
    public class WaitUntilFileExists : OperationBase
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string Path = "";

        /// <summary>
        /// 待機する最大時間（ミリ秒）
        /// </summary>
        public int TimeOut = 2000;

        public override string OperationDescription => "Waits until the specified file exists";

        public override string GetOperationName() => "Wait until the file exists";
    }

    /// <summary>
    /// ファイル削除
    /// </summary>
    public class FileDelete : OperationBase
    {
        /// <summary>
        /// 削除するファイルのパス
        /// </summary>
        public string Path = "";

        public override string OperationDescription => "Deletes the specified file";

        public override string GetOperationName() => "Delete file";
    }

    /// <summary>
    /// ループ開始
    /// </summary>
    public class LoopStart : OperationBase
    {
        /// <summary>
        /// 繰り返す回数
        /// </summary>
        public int LoopCount = 1;

        public override string OperationDescription => "Repeats the operations up to Loop end the specified number of times";

        public override string GetOperationName() => "Loop start";
    }

    /// <summary>
    /// ループ終了
    /// </summary>
    public class LoopEnd : OperationBase
    {
        /// <summary>
        /// 対応するループ開始のNo
        /// </summary>
        public int LoopStartNo;

        public override string OperationDescription => "Marks the end of the operations repeated from Loop start";

        public override string GetOperationName() => "Loop end";
    }
}
