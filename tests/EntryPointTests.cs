using System.Linq;
using Xunit;

namespace Plugin.Test.Tests
{
    public class EntryPointTests
    {
        [Fact]
        public void StartsAndStopsInIikoFront()
        {
            // Creating the plugin starts it, so the start message and warning are checked with no
            // further call.
            var plugin = new RunningPlugin();
            var host = plugin.Host;
            Assert.Contains(("Плагин версии 0.1.79 запущен", "test"), host.Messages);
            Assert.Contains(host.Log.Lines, line => line.Level == "WARN" && line.Text.StartsWith("Start project:"));

            host.Press("Кнопка для версии 0.1.79");
            Assert.Contains(("Версия плагина 0.1.79", "test"), host.Messages);

            // Stopping must remove every button and log the stop message last.
            plugin.Dispose();
            Assert.Empty(host.Buttons);
            Assert.Equal("Plugin stopped.", host.Log.Lines.Last().Text);
        }
    }
}
