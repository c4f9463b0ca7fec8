// Stand-in for iikoFront's API, Resto.Front.Api (not served by any registry here): only the types and members
// that the plug-in and the stand-in host in stubs/iikoFront call. The host program fills PluginContext.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Cheques;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    /// <summary> Службы iikoFront, доступные плагину. Заполняет iikoFront. </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
        public static INotificationService Notifications { get; set; }
        public static IServiceProvider Services { get; set; }
        public static IPluginIntegrationService Integration { get; set; }
    }

    /// <summary> Плагин, который создаёт iikoFront. </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary> Лог iikoFront. </summary>
    public interface ILog
    {
        void Debug(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message, Exception exception = null);
    }

    public interface ILicensingService
    {
        bool IsModuleLicensed(int moduleId);
    }

    public interface IPluginIntegrationService
    {
        string GetConfigsDirectoryPath();
    }

    public interface IReceiptPrinter
    {
    }

    public interface IOperationService
    {
        void AddNotificationMessage(string message, string source, TimeSpan? timeout = null);
        void AddErrorMessage(string message, string source, TimeSpan? timeout);
        IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback);
        IDisposable AddButtonToOrderEditScreen(string caption, Action<(IOrder, IOperationService, IViewManager)> callback);
        void TryEditCurrentOrder(Action<(IOrder, IOperationService, IViewManager)> callback);
        IEnumerable<IProduct> GetAllProducts();
        IClient GetClientById(Guid id);
        IClient TryGetClientByPhone(ICredentials credentials, string phone);
        void AddClientToOrder(ICredentials credentials, IOrder order, IClient client);
        IEditSession CreateEditSession();
        void SubmitChanges(ICredentials credentials, IEditSession session);
        string TryGetOrderExternalDataByKey(IOrder order, string key);
        IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor, bool canProcessPaymentWithoutOrder);
        void ChangePaymentItemSum(decimal sum, decimal? tipsSum, decimal? cashbackSum, IPaymentItem paymentItem, IOrder order, ICredentials credentials);
        ICredentials AuthenticateByPin(string pin);
        ITerminal GetHostTerminal();
        IRestaurant GetHostRestaurant();
    }

    public interface INotificationService
    {
        ICashChequePrinting CashChequePrinting { get; }
        IObservable<(IOrder order, IViewManager vm)> NavigatingToPaymentScreen { get; }
        IObservable<EntityChangedEventArgs<IOrder>> DeliveryOrderChanged { get; }
    }

    /// <summary> Печать кассового чека: обработчик по Id заказа возвращает дополнения к чеку. </summary>
    public interface ICashChequePrinting
    {
        IDisposable Subscribe(Func<Guid, CashCheque> handler);
    }

    public sealed class EntityChangedEventArgs<T>
    {
        public EntityChangedEventArgs(T entity) => Entity = entity;

        public T Entity { get; }
    }
}
