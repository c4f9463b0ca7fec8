/*
 * Subscribes to delivery order change notifications, projecting each event to its changed order,
 * and pushes the subscription onto the shutdown stack so that it is disposed when the plugin
 * stops.
 */
using Resto.Front.Api.Data.Orders;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace Plugin.Test.TestCases.Examples
{
    public static class DeliveryExamples
    {
        public static void CatchingTransferDeliveryOrderToTimeToCookStatus(Stack<IDisposable> subscriptions)
        {
            subscriptions.Push(PluginContext.Notifications.DeliveryOrderChanged
                .Select(item => item.Entity)
                .Subscribe(order => {}));
        }
    }
}
