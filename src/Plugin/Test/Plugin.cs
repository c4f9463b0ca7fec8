/*
 * Entry point that, on start, shows a notification, adds a plugins-menu button, and then has each
 * test case and example register its handlers. Every registration is pushed onto the passed stack,
 * whose disposables run when the plugin is turned off; Stop itself does nothing.
 */
using Resto.Front.Api;
using System;
using System.Collections.Generic;
using Plugin.Test.TestCases.RT_72;
using Plugin.Test.TestCases.Examples;
using Plugin.Test.App.Workers;

namespace Plugin.Test
{
    /// <summary> Точка входа плагина </summary>
    public static class Plugin
    {
        /// <summary> Запуск плагина </summary>
        /// <param name="subscriptions">
        /// Стек задач будет вызван при отключении плагина.
        /// Все добавленные в него задачи будут выполнены автоматически
        /// </param>
        public static void Run(Stack<IDisposable> subscriptions)
        {
            PluginContext.Operations.AddNotificationMessage("Плагин версии 0.1.79 запущен", "test");
            // The returned disposable is unwound with the stack at shutdown; the button handler
            // ignores its argument and only shows another notification.
            subscriptions.Push(
                PluginContext.Operations
                    .AddButtonToPluginsMenu("Кнопка для версии 0.1.79",
                        _ =>
                        {
                            PluginContext.Operations.AddNotificationMessage("Версия плагина 0.1.79", "test");
                        }));

            // Each call below pushes its own subscriptions onto the same stack, so they are
            // disposed in reverse order of registration.
            PaymentProcessorRegistrator.Run(subscriptions);
            BillAdditionalInfo.Run(subscriptions);
            PayEditorConfirm.Run(subscriptions);
            UiExamples.Show(subscriptions);
            TryEditCurrentOrderExamples.AddRandomProductButton(subscriptions);
            TryEditCurrentOrderExamples.AddGuestButton(subscriptions);
            TryEditCurrentOrderExamples.AddExternalDataButton(subscriptions);
            DeliveryExamples.CatchingTransferDeliveryOrderToTimeToCookStatus(subscriptions);
            Workers.Initialize(subscriptions);
        }

        /// <summary> Остановка плагина </summary>
        public static void Stop()
        {
        }
    }
}
