// Stand-in for iikoFront, the host program that loads this plug-in (not rebuilt here): its services in memory,
// on this machine. The caller gives it the restaurant's data; its public actions are what a cashier does on the screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Text;
using Resto.Front.Api;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Cheques;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.UI;

namespace IikoFront
{
    public sealed class Host : IOperationService, INotificationService, ICashChequePrinting, IPluginIntegrationService, IServiceProvider
    {
        private readonly string configsDirectory;
        private readonly ITerminal terminal;
        private readonly IRestaurant restaurant;
        private readonly List<(string Caption, Action<IViewManager> Callback)> menuButtons = new List<(string, Action<IViewManager>)>();
        private readonly List<(string Caption, Action<(IOrder, IOperationService, IViewManager)> Callback)> orderButtons =
            new List<(string, Action<(IOrder, IOperationService, IViewManager)>)>();
        private readonly Dictionary<string, IPaymentProcessor> paymentSystems = new Dictionary<string, IPaymentProcessor>();
        private readonly List<Func<Guid, CashCheque>> chequeHandlers = new List<Func<Guid, CashCheque>>();
        private readonly Subject<(IOrder order, IViewManager vm)> navigatingToPaymentScreen = new Subject<(IOrder, IViewManager)>();
        private readonly Subject<EntityChangedEventArgs<IOrder>> deliveryOrderChanged = new Subject<EntityChangedEventArgs<IOrder>>();

        /// <summary> Puts the host's services into PluginContext, as iikoFront does before it creates a plug-in. </summary>
        public Host(string configsDirectory, ITerminal terminal, IRestaurant restaurant)
        {
            this.configsDirectory = configsDirectory;
            this.terminal = terminal;
            this.restaurant = restaurant;
            PluginContext.Log = Log;
            PluginContext.Operations = this;
            PluginContext.Notifications = this;
            PluginContext.Services = this;
            PluginContext.Integration = this;
        }

        public HostLog Log { get; } = new HostLog();
        public Cashier Cashier { get; } = new Cashier();
        public List<Product> Products { get; } = new List<Product>();
        public List<Client> Clients { get; } = new List<Client>();
        /// <summary> Messages on the screen. </summary>
        public ConcurrentQueue<(string Text, string Source)> Messages { get; } = new ConcurrentQueue<(string, string)>();
        /// <summary> The order on the edit screen. </summary>
        public Order CurrentOrder { get; private set; }
        public IEnumerable<string> Buttons => menuButtons.Select(button => button.Caption).Concat(orderButtons.Select(button => button.Caption));

        public void OpenOrder(Order order) => CurrentOrder = order;

        public void Press(string caption)
        {
            var menuButton = menuButtons.FirstOrDefault(button => button.Caption == caption).Callback;
            if (menuButton != null)
                menuButton(Cashier);
            else
                orderButtons.First(button => button.Caption == caption).Callback((CurrentOrder, this, Cashier));
        }

        public PaymentItem AddPayment(Order order, string paymentSystemKey, decimal sum)
        {
            var paymentItem = new PaymentItem { PaymentSystemKey = paymentSystemKey, Sum = sum };
            order.Payments.Add(paymentItem);
            paymentSystems[paymentSystemKey].OnPaymentAdded(order, paymentItem, null, this, null, Cashier, null);
            return paymentItem;
        }

        public string PrintCashCheque(Order order)
        {
            var cheque = new StringBuilder();
            foreach (var item in order.Items)
                cheque.AppendLine($"{item.Product.Name} x{item.Amount} = {item.Amount * item.Product.Price}");
            cheque.AppendLine($"Итого: {order.FullSum}");
            foreach (var handler in chequeHandlers.ToList())
                cheque.AppendLine(handler(order.Id)?.AfterCheque?.Value);
            return cheque.ToString();
        }

        /// <summary> Returns whether the move to the payment screen went. </summary>
        public bool GoToPaymentScreen(Order order)
        {
            try
            {
                navigatingToPaymentScreen.OnNext((order, Cashier));
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        public void ChangeDeliveryOrder(Order order) => deliveryOrderChanged.OnNext(new EntityChangedEventArgs<IOrder>(order));

        /// <summary>
        /// Both message methods ignore the timeout and only queue the text in Messages, while
        /// iikoFront shows each message on the screen and hides it once the timeout passes.
        /// </summary>
        public void AddNotificationMessage(string message, string source, TimeSpan? timeout = null) => Messages.Enqueue((message, source));

        public void AddErrorMessage(string message, string source, TimeSpan? timeout) => Messages.Enqueue((message, source));

        public IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback) => Add(menuButtons, (caption, callback));

        public IDisposable AddButtonToOrderEditScreen(string caption, Action<(IOrder, IOperationService, IViewManager)> callback) =>
            Add(orderButtons, (caption, callback));

        public void TryEditCurrentOrder(Action<(IOrder, IOperationService, IViewManager)> callback)
        {
            var order = CurrentOrder;
            if (order != null)
                callback((order, this, Cashier));
        }

        public IEnumerable<IProduct> GetAllProducts() => Products;

        public IClient GetClientById(Guid id) => Clients.FirstOrDefault(client => client.Id == id);

        public IClient TryGetClientByPhone(ICredentials credentials, string phone) => Clients.FirstOrDefault(client => client.Phone == phone);

        public void AddClientToOrder(ICredentials credentials, IOrder order, IClient client) => ((Order)order).Customers.Add(client.Id);

        public IEditSession CreateEditSession() => new EditSession();

        /// <summary>
        /// The credentials are ignored in this stub, so the queued changes run for any user, unlike
        /// iikoFront, which checks that user's rights before it applies them.
        /// </summary>
        public void SubmitChanges(ICredentials credentials, IEditSession session) => ((EditSession)session).Changes.ForEach(change => change());

        public string TryGetOrderExternalDataByKey(IOrder order, string key) =>
            ((Order)order).ExternalData.TryGetValue(key, out var value) ? value : null;

        public IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor, bool canProcessPaymentWithoutOrder)
        {
            // The canProcessPaymentWithoutOrder flag is ignored here, while iikoFront uses it to
            // decide whether this payment system may be used outside an order.
            paymentSystems.Add(paymentProcessor.PaymentSystemKey, paymentProcessor);
            return Disposable.Create(() => paymentSystems.Remove(paymentProcessor.PaymentSystemKey));
        }

        public void ChangePaymentItemSum(decimal sum, decimal? tipsSum, decimal? cashbackSum, IPaymentItem paymentItem, IOrder order,
            ICredentials credentials) => ((PaymentItem)paymentItem).Sum = sum;

        /// <summary> Sign-in is not rebuilt: any PIN gets credentials. </summary>
        public ICredentials AuthenticateByPin(string pin) => new Credentials(pin);

        public ITerminal GetHostTerminal() => terminal;

        public IRestaurant GetHostRestaurant() => restaurant;

        public ICashChequePrinting CashChequePrinting => this;

        public IObservable<(IOrder order, IViewManager vm)> NavigatingToPaymentScreen => navigatingToPaymentScreen;

        public IObservable<EntityChangedEventArgs<IOrder>> DeliveryOrderChanged => deliveryOrderChanged;

        public IDisposable Subscribe(Func<Guid, CashCheque> handler) => Add(chequeHandlers, handler);

        public string GetConfigsDirectoryPath() => Directory.CreateDirectory(configsDirectory).FullName;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        private static IDisposable Add<T>(List<T> list, T item)
        {
            list.Add(item);
            return Disposable.Create(() => list.Remove(item));
        }
    }
}
