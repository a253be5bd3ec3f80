// Stand-in for the maker's BrarovexSoftwareCore library, which cannot be had: the log calls the
// program makes, handed on to log4net.
using System;
using log4net;

namespace BrarovexSoftwareCore
{
    public static class JSKLog
    {
        private static readonly ILog _log = LogManager.GetLogger("EasyReplayWindows");

        public static void Info(string msg)
        {
            _log.Info(msg);
        }

        public static void Warn(string msg)
        {
            _log.Warn(msg);
        }

        public static void Err(string msg, Exception ex = null)
        {
            _log.Error(msg, ex);
        }
    }
}
