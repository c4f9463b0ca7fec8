/*
 * Contract for external POS connection settings, which ToAuthData reads to build authentication
 * data.
 */
namespace Plugin.Test.App.Models
{
    public interface IExternalPosConfig
    {
        string Login { get; set; }

        string Password { get; set; }

        int? Port { get; set; }

        string Server { get; set; }
    }
}
