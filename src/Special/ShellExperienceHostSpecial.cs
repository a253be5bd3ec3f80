namespace EasyReplayWindows.Special
{
    /// <summary>
    /// Checks for the shell experience host process during replay.
    /// </summary>
    public class ShellExperienceHostSpecial
    {
        /// <summary>
        /// 指定の実行ファイル名がShellExperienceHostかどうか
        /// </summary>
        /// <param name="exeFullPath">実行ファイル名</param>
        /// <returns></returns>
        public static bool IsShellExperienceHost(string exeFullPath)
        {
            // Both sides are lowercased, so the check ignores case.
            return exeFullPath.ToLower().EndsWith(@"\ShellExperienceHost.exe".ToLower());
        }

        /// <summary>
        /// ShellExperienceHostの場合はマウスダウン後にスリープする
        /// </summary>
        /// <param name="exeFullPath">実行ファイル名</param>
        public static void WaitShellExperienceHostClick(string exeFullPath)
        {
            if (IsShellExperienceHost(exeFullPath))
            {
                // Blocks the calling thread for one second after a mouse down only for this
                // process.
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
