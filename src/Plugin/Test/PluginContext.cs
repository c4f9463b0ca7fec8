/*
 * Static service locator over a NinjectController, where every property resolves its service from
 * the current kernel on each access. The kernel starts with PluginContextModule bindings, and
 * Initialize adds the config, POS config, payment client and view session bindings, so it must run
 * before those four properties are read. ResetModule and SetModule replace the kernel with a new
 * one, which drops the bindings Initialize added.
 */
using Awesome.Iiko.Pos;
using Awesome.Iiko.Pos.Interfaces;
using Awesome.Iiko.ViewSession;
using Awesome.Iiko.ViewSession.Enums;
using Ninject;
using Plugin.Test.App.Extensions;
using Plugin.Test.App.Helpers;
using Plugin.Test.App.Models;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using Serilog;
using System;

namespace Plugin.Test
{
    /// <summary>   Контекст плагина. </summary>
    public static class PluginContext
    {
        /// <summary> Контейнер для резолва </summary>
        private static readonly NinjectController Controller = new NinjectController(new PluginContextModule());

        /// <summary>   Получает средство запроса плагина. </summary>
        /// <value> Запросчик. </value>
        public static IKernel Kernel => Controller.Kernel;

        /// <summary>
        /// Each property goes through Get on every read, so a binding made with ToMethod and no
        /// scope calls into its source again each time.
        /// </summary>
        public static ILog IikoLogger => Get<ILog>();

        public static ICredentials Credentials => Get<ICredentials>();

        public static IServiceProvider Services => Get<IServiceProvider>();

        public static ILicensingService Licensing => Get<ILicensingService>();

        public static IOperationService Operations => Get<IOperationService>();

        public static INotificationService Notifications => Get<INotificationService>();

        public static IPluginIntegrationService Integration => Get<IPluginIntegrationService>();

        public static IViewSession ViewSession => Get<IViewSession>();

        public static IConfig Config => Get<IConfig>();

        public static IExternalPosConfig PosConfig => Get<IExternalPosConfig>();

        public static IPaymentClient PaymentPosClient => Get<IPaymentClient>();

        /// <summary> Метод резолвинга  </summary>
        /// <typeparam name="T">Тип резолвинга</typeparam>
        /// <returns></returns>
        public static T Get<T>()
            => Kernel.Get<T>();

        /// <summary> Reset binding of context destenation module </summary>
        public static void ResetModule()
        {
            Controller.ResetModule();
        }

        /// <summary>   Устанавливает module. </summary>
        /// <param name="module">   The module. </param>
        public static void SetModule(Ninject.Modules.NinjectModule module)
        {
            Controller.SetModule(module);
        }

        /// <summary>   Инициализации. </summary>
        public static void Initialize()
        {

            // No scope is set, so the local config is loaded again from Integration on every
            // resolve of IConfig.
            Kernel.Bind<IConfig>()
                .ToMethod(context => LocalConfigLoader.Load(Integration));

            Kernel.Bind<IExternalPosConfig>()
                .ToMethod(context => ExternalPosConfigLoader.Load())
                .InSingletonScope();

            // The client is built once, on first resolve, from PosConfig at that moment, so the
            // IExternalPosConfig binding above must already exist.
            Kernel.Bind<IPaymentClient>()
                .ToMethod(context =>
                new IikoPosClientBuilder()
                    .SetLogger(Log.Logger)
                    .SetAuthenticateData(PosConfig.ToAuthData())
                    .GetPaymentClient())
                .InSingletonScope();

            // One view session, attached with ProcessAttachingType.Top, is created on first
            // resolve and then shared by this kernel.
            Kernel.Bind<IViewSession>()
                .ToMethod(context => new Awesome.Iiko.ViewSession.ViewSession(ProcessAttachingType.Top))
                .InSingletonScope();
        }
    }
}
