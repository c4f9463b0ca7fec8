using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;
using Serilog;

namespace Plugin.Test.TestCases.Examples
{
    public static class TryEditCurrentOrderExamples
    {
        /// <summary>
        /// Добавит на экран редактирования заказа кнопку для добавления в него продукта.
        /// </summary>
        /// <param name="subscriptions"></param>
        public static void AddRandomProductButton(Stack<IDisposable> subscriptions)
        {
            // The button's own order argument is not used: the handler edits whatever order
            // TryEditCurrentOrder hands over.
            subscriptions.Push(PluginContext.Operations.AddButtonToOrderEditScreen(
                "Добавить рандомное блюдо", AddRandomProduct));
        }

        /// <summary>
        /// Добавит на экран редактирования заказа кнопку для добавления клиента.
        /// </summary>
        /// <param name="subscriptions"></param>
        public static void AddGuestButton(Stack<IDisposable> subscriptions)
        {
            subscriptions.Push(PluginContext.Operations.AddButtonToOrderEditScreen(
                "Добавить гостя", AddGuest));
        }

        /// <summary>
        /// Добавит на экран редактирования заказа кнопки для добавления и просмотра внешних данных.
        /// </summary>
        /// <param name="subscriptions"></param>
        public static void AddExternalDataButton(Stack<IDisposable> subscriptions)
        {
            // Writes under the key "key", the same key the second button reads back.
            subscriptions.Push(PluginContext.Operations.AddButtonToOrderEditScreen(
                "Добавить рандомный параметр", AddExternalData));

            // Reads straight from the order the screen passes in (Item1), without
            // TryEditCurrentOrder, since nothing is changed.
            subscriptions.Push(PluginContext.Operations.AddButtonToOrderEditScreen(
                "Посмотреть рандомный параметр", arg => { GetExternalDataFromCurrentOrder(arg.Item1); }));
        }

        /// <summary>
        /// Создаст задачу для добавления гостя
        /// </summary>
        private static void AddGuest((IOrder, IOperationService, IViewManager) arg)
        {
            // The task is not awaited, so the click handler returns at once while the edit runs on
            // a pool thread. Failures inside the edit are logged by the TryAddGuestToCurrentOrder
            // wrapper.
            try { AddGuest(); }
            catch (Exception e)
            {
                Log.Error(e, "Неудалось добавить гостя к заказу: {ErrorMessage}", e.Message);
            }
        }

        /// <summary>
        /// Вызывается метод для добавления гостя
        /// </summary>
        private static async Task AddGuest()
        {
            // Task.Run calls TryEditCurrentOrder from a thread-pool thread rather than from the
            // thread that handled the click.
            await Task.Run(()=> PluginContext.Operations.TryEditCurrentOrder(TryAddGuestToCurrentOrder));
        }

        /// <summary>
        /// При возврате окна заказа, добавит клиенту со заданным номером к заказу
        /// </summary>
        private static void TryAddGuestToCurrentOrder((IOrder, IOperationService, IViewManager) arg)
        {
            // Item1 is the order and Item2 the operation service to edit through; the view manager
            // is not used. Errors are logged here, as no caller observes them.
            try { TryAddGuestToCurrentOrder(arg.Item1, arg.Item2); }
            catch (Exception e)
            {
                Log.Error(e, "Неудалось изменить текущий заказ: {ErrorMessage}", e.Message);
            }
        }

        //Добавляет тестового клиента
        private static void TryAddGuestToCurrentOrder(IOrder order, IOperationService os)
        {
            // The phone number is fixed, so each press looks up the same client.
            var client = os.TryGetClientByPhone(PluginContext.Credentials, "70000000000");
            // Changes the order through the service handed to the callback, under
            // PluginContext.Credentials.
            os.AddClientToOrder(PluginContext.Credentials, order, client);
        }

        /// <summary>
        /// Создаст задачу для добавления продукта
        /// </summary>
        private static void AddRandomProduct((IOrder, IOperationService, IViewManager) arg)
        {
            // Same pattern as AddGuest: the task is not awaited, and its failures are logged in
            // the callback wrapper.
            try { AddRandomProduct(); }
            catch (Exception e)
            {
                Log.Error(e, "Неудалось добавить рандомный продукт: {ErrorMessage}", e.Message);
            }
        }

        /// <summary>
        /// Вызывается метод для добавления продукта
        /// </summary>
        private static async Task AddRandomProduct()
        {
            await Task.Run(()=> PluginContext.Operations.TryEditCurrentOrder(TryAddRandomProductToCurrentOrder));
        }

        /// <summary>
        /// При возврате окна заказа, добавит к заказу продукт с заданным названием
        /// </summary>
        private static void TryAddRandomProductToCurrentOrder((IOrder, IOperationService, IViewManager) arg)
        {
            try { TryAddRandomProductToCurrentOrder(arg.Item1, arg.Item2); }
            catch (Exception e)
            {
                Log.Error(e, "Неудалось изменить текущий заказ: {ErrorMessage}", e.Message);
            }
        }

        // Добаляет продукт с заранее известным именем в первый гостевой
        private static void TryAddRandomProductToCurrentOrder(IOrder order, IOperationService os)
        {
            // First throws InvalidOperationException when no product has exactly this name,
            // compared case-sensitively; the wrapper above logs it.
            var product = os.GetAllProducts().First(item => item.Name == "Манго Шейк");
            // Needs at least one guest; an order with none throws the same way.
            var guest = order.Guests.First();

            // Nothing reaches the order until SubmitChanges; one unit, with no size, is added for
            // the first guest.
            var session = os.CreateEditSession();
            session.AddOrderProductItem(1, product, order, guest, null);
            os.SubmitChanges(PluginContext.Credentials, session);
        }

        /// <summary>
        /// Создаст задачу для добавления внешних данных
        /// </summary>
        private static void AddExternalData((IOrder, IOperationService, IViewManager) arg)
        {
            // Same pattern as AddGuest.
            try { AddExternalData(); }
            catch (Exception e)
            {
                Log.Error(e, "Неудалось добавить внешние данные в заказ: {ErrorMessage}", e.Message);
            }
        }

        /// <summary>
        /// Вызывается метод для добавления внешних данных
        /// </summary>
        private static async Task AddExternalData()
        {
            await Task.Run(()=> PluginContext.Operations.TryEditCurrentOrder(TryAddExternalDataToCurrentOrder));
        }

        /// <summary>
        /// При возврате окна заказа, добавит к заказу внешние данные в сгенируемый ключ и значение
        /// </summary>
        private static void TryAddExternalDataToCurrentOrder((IOrder, IOperationService, IViewManager) arg)
        {
            try { TryAddExternalDataToCurrentOrder(arg.Item1, arg.Item2); }
            catch (Exception e)
            {
                Log.Error(e, "Неудалось изменить текущий заказ: {ErrorMessage}", e.Message);
            }
        }

        // Добаляет внешние данные в заказ в сгенируемый ключ и значение
        private static void TryAddExternalDataToCurrentOrder(IOrder order, IOperationService os)
        {
            // One edit session per press, submitted under PluginContext.Credentials.
            var session = os.CreateEditSession();
            // The value is a new Guid on each press, 36 characters in 8-4-4-4-12 form; true goes
            // in as isPublic.
            session.AddOrderExternalData("key", Guid.NewGuid().ToString(), true, order);
            os.SubmitChanges(PluginContext.Credentials, session);
        }

        /// <summary>
        /// При возврате окна заказа, пытается получить внешние данные по ключу
        /// </summary>
        /// <param name="order"></param>
        private static void GetExternalDataFromCurrentOrder(IOrder order)
        {
            var externalData = PluginContext.Operations.TryGetOrderExternalDataByKey(order, "key");
            // Shows whatever the lookup returned as a notification, with a null timeout.
            PluginContext.Operations.AddNotificationMessage(externalData, "Тестовый плагин", null);
        }
    }
}
