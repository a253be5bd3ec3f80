namespace EasyReplayWindows.Special
{
    /// <summary>
    /// Checks that decide how Explorer and shell surfaces are handled.
    /// </summary>
    public class ExplorerSpecial
    {
        /// <summary>
        /// 指定の実行ファイル名がエクスプローラかどうか
        /// </summary>
        /// <param name="exeFullPath">実行ファイル名</param>
        /// <returns></returns>
        public static bool IsExplorer(string exeFullPath)
        {
            // The comparison ignores case, so a path ending in "\Explorer.EXE" also matches.
            return exeFullPath.ToLower().EndsWith(@"\explorer.exe");
        }

        /// <summary>
        /// エクスプローラリスト以外のコントロールかどうかを判定する
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static bool IsNotParentHWndControls(string className, string parentClassName)
        {
            if (IsTargetDesktop(className, parentClassName) ||
                IsTargetTaskTray(className, parentClassName) ||
                IsTargetStart(className, parentClassName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// デスクトップ
        /// </summary>
        /// <param name="className"></param>
        /// <param name="parentClassName"></param>
        /// <returns></returns>
        private static bool IsTargetDesktop(string className, string parentClassName)
        {
            return (className == "SysListView32" && parentClassName == "SHELLDLL_DefView");
        }

        /// <summary>
        /// タスクトレイ
        /// </summary>
        /// <param name="className"></param>
        /// <param name="parentClassName"></param>
        /// <returns></returns>
        private static bool IsTargetTaskTray(string className, string parentClassName)
        {
            // Either of two class pairs counts as the taskbar.
            return (className == "MSTaskListWClass" && parentClassName == "WorkerW" ||
                             className == "MSTaskSwWClass" && parentClassName == "ReBarWindow32");
        }

        /// <summary>
        /// スタートボタン
        /// </summary>
        /// <param name="className"></param>
        /// <param name="parentClassName"></param>
        /// <returns></returns>
        private static bool IsTargetStart(string className, string parentClassName)
        {
            return (className == "Start" && parentClassName == "Shell_SecondaryTrayWnd");
        }
    }
}
