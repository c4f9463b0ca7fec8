/*
 * Copies the login, password, port and server of an external POS configuration into a new
 * IikoPosAuthenticateData.
 */
using Awesome.Iiko.Pos.Models;
using Plugin.Test.App.Models;

namespace Plugin.Test.App.Extensions
{
    public static class ExternalPosConfigExtensions
    {
        /// <summary>
        /// Nothing checks posConfig, so a null config throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public static IikoPosAuthenticateData ToAuthData(this IExternalPosConfig posConfig)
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
