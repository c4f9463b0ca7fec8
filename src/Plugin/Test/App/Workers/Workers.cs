/*
 * Creates the plugin's workers and pushes them onto the caller's stack inside one
 * CompositeDisposable, so disposing that entry disposes every worker.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;

namespace Plugin.Test.App.Workers
{
    public static class Workers
    {
        /// <summary>
        /// Инициализация <see cref="BaseWorker"/> воркерво
        /// </summary>
        public static void Initialize(Stack<IDisposable> subscriptions)
        {
            // ExampleWorker starts immediately here, with a 10-second interval.
            subscriptions.Push(new CompositeDisposable
            {
                new ExampleWorker(TimeSpan.FromSeconds(10))
            });
        }
    }
}
