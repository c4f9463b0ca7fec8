/*
 * Binds the same six host service interfaces as PluginContextModule, but each to a method
 * returning null, for a kernel set through SetModule that should not touch the host API.
 */
using Ninject.Modules;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using System;

namespace Plugin.Test
{
    public class PluginNonContextModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ILog>().ToMethod(context => null);
            Bind<ICredentials>().ToMethod(context => null);
            Bind<IServiceProvider>().ToMethod(context => null);
            Bind<IOperationService>().ToMethod(context => null);
            Bind<INotificationService>().ToMethod(context => null);
            Bind<IPluginIntegrationService>().ToMethod(context => null);
        }
    }
}
