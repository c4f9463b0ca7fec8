/*
 * Asks for a yes/no confirmation each time the host navigates to the payment screen, using the
 * order and view manager passed with the notification.
 */
using System;
using System.Collections.Generic;

namespace Plugin.Test.TestCases.RT_72
{
    public static class PayEditorConfirm
    {
        private const string DialogTitle = "Внимание!";
        private const string DialogMessage = "Продолжить?";

        public static void Run(Stack<IDisposable> subscriptions)
            => subscriptions.Push(
                PluginContext.Notifications.NavigatingToPaymentScreen.Subscribe(x =>
                    ShowPaymentScreenConfirm(x.order, x.vm)));

        private static void ShowPaymentScreenConfirm(Resto.Front.Api.Data.Orders.IOrder order,
            Resto.Front.Api.UI.IViewManager vm)
        {
            // A No answer throws OperationCanceledException with the order id in its message; a
            // Yes returns without doing anything. The exception is not caught here, so it
            // propagates out of the subscription handler.
            if (!vm.ShowYesNoPopup(DialogTitle, DialogMessage))
                throw new OperationCanceledException(
                    $"Navigating to payment screen of order '{order.Id}' will be canceled.");
        }
    }
}
