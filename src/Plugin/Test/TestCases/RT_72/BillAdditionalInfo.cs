/*
 * Hooks cash cheque printing so that each printed cheque gets AfterChequeText inside a center
 * element as its after-cheque part.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Plugin.Test.TestCases.RT_72
{
    public static class BillAdditionalInfo
    {
        private const string AfterChequeText = "Спасибо за таску RT-72";

        public static void Run(Stack<IDisposable> subscriptions)
        {
            // The handler ignores the passed guid and returns a new CashCheque in which only
            // AfterCheque is set.
            subscriptions.Push(
                PluginContext.Notifications.CashChequePrinting.Subscribe(guid =>
                    new Resto.Front.Api.Data.Cheques.CashCheque
                    {
                        AfterCheque = new XElement("center", AfterChequeText)
                    }));
        }
    }
}
