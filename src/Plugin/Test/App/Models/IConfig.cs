/*
 * Contract for local plugin settings: an advanced-logging switch and a machine identifier.
 */
using System;

namespace Plugin.Test.App.Models
{
    public interface IConfig
    {
        bool EnableAdvancedLogging { get; set; }

        Guid MachineId { get; set; }
    }
}
