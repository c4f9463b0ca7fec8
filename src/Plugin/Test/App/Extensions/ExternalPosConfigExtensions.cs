using Awesome.Iiko.Pos.Models;

namespace Plugin.Test.App.Extensions
{
    public static class ExternalPosConfigExtensions
    {
        public static IikoPosAuthenticateData ToAuthData(this global::Plugin.Test.App.Models.IExternalPosConfig posConfig)
        {
            return new IikoPosAuthenticateData
            {
                Login = posConfig.Login,
                Password = posConfig.Password,
                Port = posConfig.Port,
                Server = posConfig.Server
            };
        }
    }
}
