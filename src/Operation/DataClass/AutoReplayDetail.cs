using System;

namespace EasyReplayWindows.Operation.DataClass
{
    /// <summary>
    /// 自動再生の設定（時刻と曜日）
    /// </summary>
    public class AutoReplayDetail : ObjectBase
    {
        public int No;
        public int Hour;
        public int Minute;
        public bool Sun;
        public bool Mon;
        public bool Tue;
        public bool Wed;
        public bool Thu;
        public bool Fri;
        public bool Sat;

        /// <summary>
        /// 最終実行日時
        /// </summary>
        public DateTime LastDate = DateTime.MinValue;

        /// <summary>
        /// 次回実行予定日時
        /// </summary>
        public DateTime NextDate = DateTime.MinValue;
    }
}
