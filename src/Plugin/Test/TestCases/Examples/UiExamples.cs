/*
 * Adds a plugins-menu button that opens TestView through the view session and reports any failure
 * as an error message shown for ten seconds.
 */
using System;
using System.Collections.Generic;
using Plugin.Test.App.Wpf.Views;

namespace Plugin.Test.TestCases.Examples
{
    public static class UiExamples
    {
        /// <summary>
        /// Добавит кнопку в меню плагинов, которая при нажатии откроет окно WPF
        /// </summary>
        /// <param name="subscriptions"></param>
        public static void Show(Stack<IDisposable> subscriptions)
        {
            // The button's registration handle goes onto the subscription stack so it can be
            // disposed together with the other subscriptions.
            subscriptions.Push(PluginContext.Operations.AddButtonToPluginsMenu("Вывод окна", a =>
            {
                try
                {
                    PluginContext.ViewSession.ShowView(TestView.Generator);
                }
                catch (Exception e)
                {
                    // The exception is shown to the user and not rethrown, so a failed ShowView
                    // does not escape the button handler.
                    PluginContext.Operations.AddErrorMessage(e.Message, "Sample", TimeSpan.FromSeconds(10));
                }
            }));
        }
    }
}
