/*
 * Binds the host API services in Ninject by forwarding each resolve to
 * Resto.Front.Api.PluginContext, so the plugin's PluginContext hands them out through one kernel.
 */
using Ninject.Modules;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using System;

namespace Plugin.Test
{
    public class PluginContextModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ILog>().ToMethod(context => Resto.Front.Api.PluginContext.Log);
            // Credentials come from a PIN login through the plugin's own Operations property, done
            // again on every resolve since no scope is set.
            Bind<ICredentials>().ToMethod(context => PluginContext.Operations.AuthenticateByPin("YOUR_PIN"));
            Bind<IServiceProvider>().ToMethod(context => Resto.Front.Api.PluginContext.Services);
            Bind<IOperationService>().ToMethod(context => Resto.Front.Api.PluginContext.Operations);
            Bind<INotificationService>().ToMethod(context => Resto.Front.Api.PluginContext.Notifications);
            Bind<IPluginIntegrationService>().ToMethod(context => Resto.Front.Api.PluginContext.Integration);
        }
    }
}
