// Stand-in for the maker's BrarovexSoftwareCore library, which cannot be had: the helper
// extensions the program calls.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BrarovexSoftwareCore
{
    public static class ExtensionMethods
    {
        public static void ConsoleWriteLine(string text)
        {
            Console.WriteLine(text);
        }

        public static DialogResult MsgBoxErr(this string msg)
        {
            return MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        public static string ConvertIntPtrToHexString(this IntPtr value)
        {
            return "0x" + value.ToString("X");
        }

        public static void EnableDoubleBuffering(this Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(control, true, null);
        }
    }
}
