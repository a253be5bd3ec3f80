// Stand-in for the maker's BrarovexSoftwareCore library, which cannot be had: logs an error and
// shows it in a message box.
using System;
using System.Windows.Forms;

namespace BrarovexSoftwareCore
{
    public static class JSKMsg
    {
        public static void Err(string msg, Exception ex)
        {
            JSKLog.Err(msg, ex);
            MessageBox.Show(msg + "\r\n" + ex?.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
