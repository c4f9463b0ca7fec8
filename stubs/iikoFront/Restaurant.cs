// Stand-in for iikoFront (not rebuilt here): the restaurant's data, its log and its cashier, in memory.
// All data comes from the caller that sets the host up.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.UI;

namespace IikoFront
{
    /// <summary> iikoFront's log: keeps each line with its level and prints it. </summary>
    public sealed class HostLog : ILog
    {
        public ConcurrentQueue<(string Level, string Text)> Lines { get; } = new ConcurrentQueue<(string, string)>();

        public bool Contains(string text) => Lines.Any(line => line.Text.Contains(text));

        public void Debug(string message) => Write("DEBUG", message);

        public void Info(string message) => Write("INFO", message);

        public void Warn(string message) => Write("WARN", message);

        public void Error(string message, Exception exception = null) =>
            Write("ERROR", exception == null ? message : message + Environment.NewLine + exception);

        private void Write(string level, string text)
        {
            Lines.Enqueue((level, text));
            Console.WriteLine($"{level} {text}");
        }
    }

    /// <summary> The cashier: answers yes/no questions with the answers given, in order. </summary>
    public sealed class Cashier : IViewManager
    {
        public Queue<bool> Answers { get; } = new Queue<bool>();
        public List<string> Questions { get; } = new List<string>();

        public bool ShowYesNoPopup(string title, string message)
        {
            Questions.Add(message);
            // With no answer queued this stub throws, where iikoFront would wait for the cashier
            // to tap yes or no.
            if (Answers.Count == 0)
                throw new InvalidOperationException($"The cashier has no answer left for '{message}'.");
            return Answers.Dequeue();
        }
    }

    public sealed class Terminal : ITerminal
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public sealed class Restaurant : IRestaurant
    {
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
    }

    public sealed class Product : IProduct
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
    }

    public sealed class Client : IClient
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Phone { get; set; }
        public string Name { get; set; }
    }

    public sealed class Guest : IOrderGuestItem
    {
        public string Name { get; set; }
    }

    public sealed class OrderItem
    {
        public IProduct Product { get; set; }
        public decimal Amount { get; set; }
        public IOrderGuestItem Guest { get; set; }
    }

    public sealed class PaymentItem : IPaymentItem
    {
        public string PaymentSystemKey { get; set; }
        public decimal Sum { get; set; }
    }

    public sealed class Order : IOrder
    {
        public Order(params string[] guests) => Guests = guests.Select(name => new Guest { Name = name }).ToList();

        public Guid Id { get; } = Guid.NewGuid();
        public IReadOnlyList<IOrderGuestItem> Guests { get; }
        public List<OrderItem> Items { get; } = new List<OrderItem>();
        public List<PaymentItem> Payments { get; } = new List<PaymentItem>();
        public List<Guid> Customers { get; } = new List<Guid>();
        public ConcurrentDictionary<string, string> ExternalData { get; } = new ConcurrentDictionary<string, string>();
        public decimal FullSum => Items.Sum(item => item.Amount * item.Product.Price);
        IReadOnlyList<Guid> IOrder.CustomerIds => Customers;
    }

    public sealed class Credentials : ICredentials
    {
        public Credentials(string pin) => Pin = pin;

        public string Pin { get; }
    }

    /// <summary> Collects changes to orders; SubmitChanges applies them. </summary>
    public sealed class EditSession : IEditSession
    {
        public List<Action> Changes { get; } = new List<Action>();

        /// <summary>
        /// The size argument is dropped here, so every added item has no size, unlike iikoFront,
        /// which keeps the chosen size on the item.
        /// </summary>
        public void AddOrderProductItem(decimal amount, IProduct product, IOrder order, IOrderGuestItem guest, IProductSize size) =>
            Changes.Add(() => ((Order)order).Items.Add(new OrderItem { Product = product, Amount = amount, Guest = guest }));

        public void AddOrderExternalData(string key, string value, bool isPublic, IOrder order) =>
            Changes.Add(() => ((Order)order).ExternalData[key] = value);
    }
}
