/*
 * Checks BaseWorker's timer using a worker that ticks every 20 ms but spends 100 ms in each tick.
 * Also checks that the plug-in's example worker writes to the iikoFront log, and that the local
 * config file is created once in the configs folder.
 */
using System;
using System.IO;
using System.Threading;
using Plugin.Test.App.Workers;
using Xunit;

namespace Plugin.Test.Tests
{
    public class WorkerAndConfigTests
    {
        private sealed class SlowWorker : BaseWorker
        {
            public int Running, MostRunning, Ticks;

            /// <summary>
            /// With a 20 ms period and a 100 ms Elapsed, any overlapping run would push MostRunning
            /// above 1, and the test expects it to stay at 1.
            /// </summary>
            public SlowWorker() : base("SlowWorker", TimeSpan.FromMilliseconds(20), true) { }

            public override void Elapsed()
            {
                MostRunning = Math.Max(MostRunning, Interlocked.Increment(ref Running));
                Interlocked.Increment(ref Ticks);
                Thread.Sleep(100);
                Interlocked.Decrement(ref Running);
            }
        }

        [Fact]
        public void WorkerThatIsNotParallelSkipsTicksWhileRunningAndStopsWhenDisposed()
        {
            var worker = new SlowWorker();
            RunningPlugin.WaitFor(() => worker.Ticks >= 3);

            worker.Dispose();
            RunningPlugin.WaitFor(() => worker.Running == 0);
            // Ticks is read once the last run has ended and again 200 ms later, ten periods on.
            // Equal values show that no tick fired after Dispose.
            var ticks = worker.Ticks;
            Thread.Sleep(200);

            Assert.Equal(1, worker.MostRunning);
            Assert.False(worker.Enabled);
            Assert.Equal(ticks, worker.Ticks);
        }

        [Fact]
        public void ExampleWorkerWritesIntoIikoLog()
        {
            using (var plugin = new RunningPlugin())
                RunningPlugin.WaitFor(() => plugin.Host.Log.Contains("Worker is worked!"));
        }

        [Fact]
        public void LocalConfigIsWrittenOnceAndReadBack()
        {
            using (var plugin = new RunningPlugin())
            {
                var config = PluginContext.Config;

                Assert.True(File.Exists(Path.Combine(plugin.ConfigsDirectory, "config.xml")));
                Assert.True(config.EnableAdvancedLogging);
                Assert.NotEqual(Guid.Empty, config.MachineId);
                // A second read of Config must give the same MachineId, not a newly generated one.
                Assert.Equal(config.MachineId, PluginContext.Config.MachineId);
            }
        }
    }
}
