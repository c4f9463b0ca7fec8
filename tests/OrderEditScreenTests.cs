using IikoFront;
using Plugin.Test.App.Extensions;
using Xunit;

namespace Plugin.Test.Tests
{
    public class OrderEditScreenTests
    {
        [Fact]
        public void RandomProductButtonAddsMangoShakeToTheFirstGuest()
        {
            // With Пицца and Манго Шейк on the menu, the "random" button must add exactly Манго
            // Шейк, and only to the first of the two guests.
            using (var plugin = new RunningPlugin(new Product { Name = "Пицца", Price = 350m }, new Product { Name = "Манго Шейк", Price = 300m }))
            {
                var order = new Order("Гость 1", "Гость 2");
                plugin.Host.OpenOrder(order);

                plugin.Host.Press("Добавить рандомное блюдо");

                RunningPlugin.WaitFor(() => order.Items.Count == 1);
                Assert.Equal("Манго Шейк", order.Items[0].Product.Name);
                Assert.Same(order.Guests[0], order.Items[0].Guest);
            }
        }

        [Fact]
        public void RandomProductButtonLeavesTheOrderWithoutMangoShake()
        {
            // With no Манго Шейк on the menu, the edit must fail. The test waits for the failure
            // line in the host log and then checks that no item was added.
            using (var plugin = new RunningPlugin(new Product { Name = "Пицца", Price = 350m }))
            {
                var order = new Order("Гость 1");
                plugin.Host.OpenOrder(order);

                plugin.Host.Press("Добавить рандомное блюдо");

                RunningPlugin.WaitFor(() => plugin.Host.Log.Contains("Неудалось изменить текущий заказ"));
                Assert.Empty(order.Items);
            }
        }

        [Fact]
        public void GuestButtonMakesTheClientTheCustomer()
        {
            using (var plugin = new RunningPlugin())
            {
                var order = new Order("Гость 1");
                plugin.Host.OpenOrder(order);

                plugin.Host.Press("Добавить гостя");

                RunningPlugin.WaitFor(() => order.GetCustomer() != null);
                // The client that RunningPlugin adds, phone 70000000000, must become the order's
                // customer.
                Assert.Same(plugin.Host.Clients.Find(client => client.Phone == "70000000000"), order.GetCustomer());
            }
        }

        [Fact]
        public void ExternalDataButtonsStoreAndShowTheValue()
        {
            using (var plugin = new RunningPlugin())
            {
                var order = new Order("Гость 1");
                plugin.Host.OpenOrder(order);

                plugin.Host.Press("Добавить рандомный параметр");
                RunningPlugin.WaitFor(() => order.ExternalData.ContainsKey("key"));
                // No wait follows this press, so the notification holding the stored "key" value,
                // with source Тестовый плагин, must be posted by the time Press returns.
                plugin.Host.Press("Посмотреть рандомный параметр");

                Assert.Contains((order.ExternalData["key"], "Тестовый плагин"), plugin.Host.Messages);
            }
        }
    }
}
