// Stand-in for the start of iikoFront, the host program that loads this plug-in (not rebuilt here).
// iikoFront creates the plug-in only when its licence holds the plug-in's module; this stand-in's licensing
// always refuses, so the start says so and does not create the plug-in.
using System;
using System.Reflection;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;

namespace IikoFront
{
    public static class Program
    {
        public static int Main()
        {
            var plugin = typeof(Plugin.EntryPoint);
            var moduleId = plugin.GetCustomAttribute<PluginLicenseModuleIdAttribute>().ModuleId;
            if (!new Licensing().IsModuleLicensed(moduleId))
            {
                Console.WriteLine($"No licence for module {moduleId}: plug-in {plugin.FullName} is not loaded.");
                return 1;
            }

            throw new NotSupportedException("The stand-in host has no restaurant of its own to run the plug-in in.");
        }
    }

    /// <summary> Stand-in for iikoFront's licensing: it holds no licence and refuses every module. </summary>
    public sealed class Licensing : ILicensingService
    {
        public bool IsModuleLicensed(int moduleId) => false;
    }
}
