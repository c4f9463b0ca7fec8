/*
 * Checks the RT-72 behaviour: the TESTP payment offering the exact order sum, the thanks line
 * ending the cash cheque, and the question asked before the payment screen. OrderOf gives one
 * guest one unit of the host's product, and Products.Single() requires a menu of exactly one item.
 */
using System;
using System.Linq;
using IikoFront;
using Xunit;

namespace Plugin.Test.Tests
{
    public class RT72Tests
    {
        private static Order OrderOf(RunningPlugin plugin)
        {
            var order = new Order("Гость 1");
            order.Items.Add(new OrderItem { Product = plugin.Host.Products.Single(), Amount = 1, Guest = order.Guests[0] });
            return order;
        }

        /// <summary>
        /// The queued answer drives the popup. Yes raises the 100 payment to the order's full 350,
        /// and no keeps 100. With nothing queued, the sum also stays 100, and the popup failure
        /// must be logged.
        /// </summary>
        [Theory]
        [InlineData(true, 350)]
        [InlineData(false, 100)]
        [InlineData(null, 100)]
        public void TestPaymentAsksForTheExactSum(bool? answer, decimal expectedSum)
        {
            using (var plugin = new RunningPlugin(new Product { Name = "Пицца", Price = 350m }))
            {
                if (answer.HasValue)
                    plugin.Host.Cashier.Answers.Enqueue(answer.Value);

                var payment = plugin.Host.AddPayment(OrderOf(plugin), "TESTP", 100m);

                Assert.Equal("Добавить с точной суммой?", plugin.Host.Cashier.Questions.Single());
                Assert.Equal(expectedSum, payment.Sum);
                Assert.Equal(answer == null, plugin.Host.Log.Contains("Failed to showing popup"));
            }
        }

        [Fact]
        public void CashChequeEndsWithTheThanks()
        {
            using (var plugin = new RunningPlugin(new Product { Name = "Пицца", Price = 350m }))
            {
                var cheque = plugin.Host.PrintCashCheque(OrderOf(plugin));

                Assert.StartsWith("Пицца", cheque);
                Assert.EndsWith("Итого: 350" + Environment.NewLine + "Спасибо за таску RT-72" + Environment.NewLine, cheque);
            }
        }

        [Fact]
        public void PaymentScreenGoesOnlyWhenTheCashierContinues()
        {
            using (var plugin = new RunningPlugin())
            {
                var order = new Order("Гость 1");
                plugin.Host.Cashier.Answers.Enqueue(false);
                plugin.Host.Cashier.Answers.Enqueue(true);

                // Answers are queued as no, then yes, so the first navigation is refused and the
                // second allowed, each after the same question.
                Assert.False(plugin.Host.GoToPaymentScreen(order));
                Assert.True(plugin.Host.GoToPaymentScreen(order));
                Assert.Equal(new[] { "Продолжить?", "Продолжить?" }, plugin.Host.Cashier.Questions);
            }
        }
    }
}
