/*
 * Loads Config from config.xml in the directory the integration service reports. If the file is
 * missing, it writes a default Config there and returns it.
 */
using System;
using System.IO;
using Plugin.Test.App.Extensions;
using Plugin.Test.App.Models;
using Resto.Front.Api;

namespace Plugin.Test.App.Helpers
{
    public static class LocalConfigLoader
    {
        public const string ConfigFileName = "config.xml";

        public static Config Load(IPluginIntegrationService service)
        {
            var configFullName = Path.Combine(service.GetConfigsDirectoryPath(), ConfigFileName);

            if (File.Exists(configFullName))
            {
                var xmlString = File.ReadAllText(configFullName);
                // An existing file is used as it is, with no fallback, so broken XML throws out of
                // Load.
                return xmlString.GetObjectFromXML<Config>();
            }
            
            // The defaults turn advanced logging on and generate a new MachineId, which then stays
            // the same across runs because it is written to the file.
            var model = new Config
            {
                EnableAdvancedLogging = true,
                MachineId = Guid.NewGuid()
            };

            File.WriteAllText(configFullName, model.ToXML());

            return model;
        }
    }
}
