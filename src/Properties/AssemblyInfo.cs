using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("EasyReplayWindows")]
[assembly: AssemblyCompany("BrarovexSoftware")]
[assembly: AssemblyProduct("EasyReplayWindows")]
[assembly: ComVisible(false)]
[assembly: Guid("6f1d2c7e-3b8a-4e55-9c41-2a7d5e8b9f30")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
