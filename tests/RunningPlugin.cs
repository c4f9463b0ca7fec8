using System;
using System.IO;
using System.Threading;
using IikoFront;
using Plugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Test.Tests
{
    /// <summary> The stand-in host set up with a restaurant and the plug-in created in it, as a licensed iikoFront does. </summary>
    public sealed class RunningPlugin : IDisposable
    {
        /// <summary>
        /// Each instance gets its own new folder under the temp path, so one test never reads
        /// another's config.xml.
        /// </summary>
        public readonly string ConfigsDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly Host Host;
        public readonly EntryPoint Plugin;

        public RunningPlugin(params Product[] menu)
        {
            Host = new Host(ConfigsDirectory, new Terminal { Id = Guid.NewGuid(), Name = "Касса 1" },
                new Restaurant { Name = "Тестовый ресторан", DepartmentCode = "001" });
            Host.Products.AddRange(menu);
            Host.Clients.Add(new Client { Phone = "70000000000", Name = "Тестовый гость" });
            Plugin = new EntryPoint();
        }

        /// <summary>
        /// Polls the condition for up to 30 seconds and fails the test if it never becomes true.
        /// </summary>
        public static void WaitFor(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(30)));

        public void Dispose()
        {
            Plugin.Dispose();
            if (Directory.Exists(ConfigsDirectory))
                Directory.Delete(ConfigsDirectory, true);
        }
    }
}
