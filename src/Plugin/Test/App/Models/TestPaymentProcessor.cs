/*
 * Payment processor for a payment type keyed TESTP. Its only active behaviour runs when a payment
 * is added: a yes/no popup asks whether to use the exact amount, and a yes sets the payment item's
 * sum to the order's full sum. CanPaySilently and OnPreliminaryPaymentEditing return false, and
 * the pay, cancel and return callbacks have empty bodies. Any exception thrown by the popup or the
 * sum change is logged and not rethrown.
 */
using System;
using Resto.Front.Api;
using Serilog;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace Plugin.Test.App.Models
{
    public class TestPaymentProcessor : IPaymentProcessor
    {
        private const string PaymentDialogTitle = "TestPaymentProcessor";
        private const string PaymentDialogMessage = "Добавить с точной суммой?";

        public string PaymentSystemKey { get; } = "TESTP";

        public string PaymentSystemName { get; } = "TestPaymentType";

        /// <summary>
        /// Returns false for every sum, order and payment type, without looking at the context.
        /// </summary>
        public bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context)
        {
            return false;
        }

        public void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        public void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale,
            IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        public void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale,
            IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
        {
        }

        public void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operations, IReceiptPrinter printer,
            IViewManager viewManager, IPaymentDataContext context)
        {
            try
            {
                var questionResult = viewManager.ShowYesNoPopup(PaymentDialogTitle, PaymentDialogMessage);
                // Only a yes answer changes anything; a no leaves the payment item with the sum it
                // was added with.
                if (questionResult)
                    operations.ChangePaymentItemSum(order.FullSum, null, null, paymentItem, order, PluginContext.Credentials);
            }
            catch (Exception e)
            {
                // Catching here keeps a failing popup or sum change from escaping the
                // payment-added callback.
                Log.Error(e, "Failed to showing popup 'Add with exact amount?' on added payment system '{PaymentSystemName}'", PaymentSystemName);
            }
        }

        /// <summary>
        /// Returns false unconditionally and never inspects the order or the payment item.
        /// </summary>
        public bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            return false;
        }

        /// <summary>
        /// The body is empty, so no charge is made anywhere and the call simply returns.
        /// </summary>
        public void Pay(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        public void PaySilently(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context)
        {
        }

        public void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        public void ReturnPaymentWithoutOrder(decimal sum, Guid? orderId, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager)
        {
        }
    }
}
