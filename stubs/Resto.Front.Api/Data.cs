// Stand-in for iikoFront's API, Resto.Front.Api: its data types, as far as the plug-in and the stand-in host call them.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.Attributes
{
    /// <summary> Модуль лицензии, без которого iikoFront не загружает плагин. </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId) => ModuleId = moduleId;

        public int ModuleId { get; }
    }
}

namespace Resto.Front.Api.Data.Assortment
{
    public interface IProduct
    {
        string Name { get; }
        decimal Price { get; }
    }

    public interface IProductSize
    {
    }
}

namespace Resto.Front.Api.Data.Brd
{
    public interface IClient
    {
        Guid Id { get; }
    }
}

namespace Resto.Front.Api.Data.Cheques
{
    public class CashCheque
    {
        /// <summary> Текст после тела чека. </summary>
        public XElement AfterCheque { get; set; }
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
        Guid Id { get; }
        decimal FullSum { get; }
        IReadOnlyList<Guid> CustomerIds { get; }
        IReadOnlyList<IOrderGuestItem> Guests { get; }
    }

    public interface IOrderGuestItem
    {
    }

    public interface IPaymentItem
    {
    }
}

namespace Resto.Front.Api.Data.Organization
{
    public interface IPointOfSale
    {
    }

    public interface ITerminal
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface IRestaurant
    {
        string Name { get; }
        string DepartmentCode { get; }
    }
}

namespace Resto.Front.Api.Data.Payments
{
    public interface IPaymentDataContext
    {
    }

    /// <summary> Внешний тип оплаты. </summary>
    public interface IPaymentProcessor
    {
        string PaymentSystemKey { get; }

        void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operations, IReceiptPrinter printer,
            IViewManager viewManager, IPaymentDataContext context);
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface ICredentials
    {
    }

    public interface IUser
    {
    }
}

namespace Resto.Front.Api.Editors
{
    /// <summary> Набор изменений, которые применит SubmitChanges. </summary>
    public interface IEditSession
    {
        void AddOrderProductItem(decimal amount, IProduct product, IOrder order, IOrderGuestItem guest, IProductSize size);
        void AddOrderExternalData(string key, string value, bool isPublic, IOrder order);
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        bool ShowYesNoPopup(string title, string message);
    }
}
