using EasyReplayWindows.Operation.DataClass;
using System.Collections.Generic;

namespace EasyReplayWindows.Operation
{
    /// <summary>
    /// 記録したマウス操作
    /// </summary>
    public class Mouse : OperationBase
    {
        public List<MouseEventArg> MouseOperations = new List<MouseEventArg>();

        public override string OperationDescription => "Mouse operations recorded";

        public override string GetOperationName() => "Mouse";
    }

    /// <summary>
    /// マウス操作1件
    /// </summary>
    public class MouseEventArg
    {
        public enum MouseType
        {
            LEFT_DOWN,
            LEFT_UP,
            RIGHT_DOWN,
            RIGHT_UP,
            MIDDLE_DOWN,
            MIDDLE_UP,
            X1_DOWN,
            X1_UP,
            X2_DOWN,
            X2_UP,
            WHEEL_DOWN,
            WHEEL_UP
        }

        public MouseType MouseOperationType;

        /// <summary>
        /// 画面上の位置
        /// </summary>
        public int X;
        public int Y;

        /// <summary>
        /// 発生時刻（ミリ秒）
        /// </summary>
        public uint Time;

        /// <summary>
        /// 操作対象のウィンドウ
        /// </summary>
        public OperationTarget OperationInfo;
    }

    /// <summary>
    /// 記録したキーボード操作
    /// </summary>
    public class Keyboard : OperationBase
    {
        public List<KeyEventArg> KeyOperations = new List<KeyEventArg>();

        public override string OperationDescription => "Keyboard operations recorded";

        public override string GetOperationName() => "Keyboard";
    }

    /// <summary>
    /// キー操作1件
    /// </summary>
    public class KeyEventArg
    {
        /// <summary>
        /// 仮想キーコード
        /// </summary>
        public int KeyCode;

        /// <summary>
        /// 押下ならTrue、離したならFalse
        /// </summary>
        public bool Down;

        /// <summary>
        /// 発生時刻（ミリ秒）
        /// </summary>
        public uint Time;
    }
}
