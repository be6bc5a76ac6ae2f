using System;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using remove_WASMfolder;

namespace RemoveExample
{
    // A short host for the uninstall custom action: it does the Windows Installer's part and no more.
    // Usage: RemoveExample.exe <documents folder> <program folder>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Uninstall(args[0], args[1]);
        }

        // The parameters are set as they are: Mono's InstallContext lowercases values parsed from a
        // command line. OnAfterUninstall is protected, so it is called through reflection.
        public static void Uninstall(string doc, string path)
        {
            RemoveFiles removeFiles = new RemoveFiles();
            removeFiles.Context = new InstallContext();
            removeFiles.Context.Parameters["doc"] = doc;
            removeFiles.Context.Parameters["path"] = path;
            MethodInfo onAfterUninstall = typeof(RemoveFiles).GetMethod("OnAfterUninstall", BindingFlags.Instance | BindingFlags.NonPublic);
            onAfterUninstall.Invoke(removeFiles, new object[] { new Hashtable() });
        }
    }
}
