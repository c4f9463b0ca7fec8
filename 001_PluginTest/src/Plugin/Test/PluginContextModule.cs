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
            Bind<ILog>().ToMethod(context => PluginContext.Log);
            Bind<ICredentials>().ToMethod(context => PluginContext.Operations.AuthenticateByPin("YOUR_PIN"));
            Bind<IServiceProvider>().ToMethod(context => PluginContext.Services);
            Bind<IOperationService>().ToMethod(context => PluginContext.Operations);
            Bind<INotificationService>().ToMethod(context => PluginContext.Notifications);
            Bind<IPluginIntegrationService>().ToMethod(context => PluginContext.Integration);
        }
    }
}
