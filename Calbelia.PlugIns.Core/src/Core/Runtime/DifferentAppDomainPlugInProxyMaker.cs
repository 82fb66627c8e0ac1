/*
 * Builds a plug-in's proxy inside a new application domain. It sets up shadow copying from the
 * current base directory and creates the domain with the current domain's evidence. It then
 * records the domain on the plug-in info, creates the proxy class inside that domain and returns a
 * reference to it.
 */
namespace Calbelia.PlugIns.Core.Runtime
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Reflection;
    using System.Security.Policy;    

    using Calbelia.PlugIns.Core.Runtime.Metadata;

    using Calbelia.IO;

    internal class DifferentAppDomainPlugInProxyMaker : IPlugInProxyMaker
    {
        public PlugInProxy Make(PlugInInfo plugInInfo, IPlatform platform)
        {
            string currentDirectory = Environment.CurrentDirectory;
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationName = @"PlugIns Platform";
            setup.ApplicationBase = PathServices.ForceDirectory(AppDomain.CurrentDomain.BaseDirectory);
            setup.PrivateBinPath = PathServices.ForceDirectory(AppDomain.CurrentDomain.BaseDirectory);
            setup.ShadowCopyFiles = "true";
            // Path.GetDirectoryName drops only the last path segment. A plug-in directory that
            // ends in a separator, such as C:\PlugIns\Foo\, yields C:\PlugIns\Foo, which is the
            // plug-in directory itself.
            setup.ShadowCopyDirectories = currentDirectory + ";" + Path.GetDirectoryName(plugInInfo.Directory);

            Evidence evidence = AppDomain.CurrentDomain.Evidence;
            AppDomain appDomain = AppDomain.CreateDomain(Configuration.Platform.PlugInsAppDomainName(plugInInfo.Manifest.Id), evidence, setup);
            appDomain.SetCachePath(Configuration.Platform.CachePath(appDomain.BaseDirectory));
            appDomain.SetShadowCopyFiles();
            // Stored on the plug-in info so the domain can still be reached after this method
            // returns.
            plugInInfo.AppDomain = appDomain;
            // The platform and the plug-in info are handed to the proxy constructor across the
            // domain boundary, so each must be serializable or marshal-by-reference. The class is
            // found by the full name in Constants, ignoring case.
            return (PlugInProxy)appDomain.CreateInstanceAndUnwrap(
                                    typeof(PlugInProxy).Assembly.FullName,
                                    Constants.PlugIn.PlugInProxyClassName,
                                    true,
                                    BindingFlags.CreateInstance,
                                    null,
                                    new object[]{platform, plugInInfo},
                                    Thread.CurrentThread.CurrentUICulture,
                                    null,
                                    null);
        }
    }
}
