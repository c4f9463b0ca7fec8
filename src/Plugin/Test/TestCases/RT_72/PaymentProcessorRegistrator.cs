/*
 * Registers a TestPaymentProcessor with the host as a payment system, passing false as the second
 * argument, and keeps the returned registration on the shutdown stack.
 */
using System;
using System.Collections.Generic;
using Plugin.Test.App.Models;

namespace Plugin.Test.TestCases.RT_72
{
    public static class PaymentProcessorRegistrator
    {

        public static void Run(Stack<IDisposable> subscriptions)
            => subscriptions.Push(
                PluginContext.Operations.RegisterPaymentSystem(new TestPaymentProcessor(), false));
    }
}
