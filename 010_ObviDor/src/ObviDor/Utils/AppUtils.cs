/*
 * Starts a new copy of the running program, passing it a caller-supplied argument string.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace ObviDor.Utils
{
    /// <summary>
    /// 程序辅助工具
    /// </summary>
    public static class AppUtils
    {
        /// <summary>
        /// 启动指定程序
        /// </summary>
        /// <param name="cmdStr">命令</param>
        public static void StartApp(string cmdStr)
        {
            ProcessStartInfo psInfo = new ProcessStartInfo();

            // ExecutablePath is the running program's own file, so StartApp launches another
            // instance of itself, not a different application.
            psInfo.FileName = Application.ExecutablePath;
            psInfo.CreateNoWindow = false;

            psInfo.Arguments = cmdStr;
            Process.Start(psInfo);
        }
    }
}
