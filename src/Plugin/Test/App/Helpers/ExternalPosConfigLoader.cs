/*
 * Builds an external POS configuration from values fixed in code, and each call returns a new
 * instance.
 */
using Plugin.Test.App.Models;

namespace Plugin.Test.App.Helpers
{
    public static class ExternalPosConfigLoader
    {
        public static ExternalPosConfig Load()
        {
            return new ExternalPosConfig
            {
                Login = "<login>",
                Password = "<password>",
                Port = 7001,
                Server = "127.0.0.1"
            };
        }
    }
}
