/*
 * Mutable external POS connection settings, where a nullable Port may stay unset.
 */
namespace Plugin.Test.App.Models
{
    public class ExternalPosConfig : IExternalPosConfig
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public int? Port { get; set; }
    }
}
