using System.Linq;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Orders;

namespace Plugin.Test.App.Extensions
{
    public static class OrderExtensions
    {
        /// <summary>
        /// Вернет клиента, если клиент указан в заказе.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static IClient GetCustomer(this IOrder order)
        {
            // Only the first customer id is used; an order with no customers gives null without
            // asking the operation service.
            if (order.CustomerIds.Any())
            {
                var customerId = order.CustomerIds.First();
                return PluginContext.Operations.GetClientById(customerId);
            }

            return null;
        }
    }
}
