// Stand-in for the maker's BrarovexSoftwareCore library, which cannot be had: the maker's report
// server is not reachable, so the environment report is written to the log instead.
using System;
using System.Reflection;

namespace BrarovexSoftwareCore
{
    public static class JSKEnvironment
    {
        public static void SendEnvironmentData(Assembly assembly, string apiKey, string exceptionMessage, string licenseKey, string mailAddress)
        {
            JSKLog.Info($"環境情報 App:{assembly.GetName().Name} Ver:{assembly.GetName().Version} OS:{Environment.OSVersion} " +
                $"CLR:{Environment.Version} License:{licenseKey} Mail:{mailAddress} Error:{exceptionMessage}");
        }
    }
}
