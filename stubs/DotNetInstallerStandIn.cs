// Stand-in for the .NET Framework 4 installer (not the installer itself): served as
// modelName=framework. Run silently (/q), it records .NET 4 Full as installed in
// Mono's registry, where StaticFunction.CheckFrameworkVersion reads it, and exits 0.
using System;
using Microsoft.Win32;

static class DotNetInstallerStandIn
{
    static int Main(string[] args)
    {
        if (Array.IndexOf(args, "/q") < 0)
            return 1;
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            key.SetValue("Install", 1);
        return 0;
    }
}
