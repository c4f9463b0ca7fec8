// Stand-in for Awesome.Iiko.ViewSession, the maker's own library (not fetched): shows the plug-in's WPF windows
// on a dispatcher thread of its own. Window is touched only inside ShowView, so that the class loads where WPF does not run.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Awesome.Iiko.ViewSession.Enums;

namespace Awesome.Iiko.ViewSession
{
    public interface IViewSession
    {
        void ShowView(Func<DispatcherObject> generator);
        void Close();
    }

    public sealed class ViewSession : IViewSession
    {
        private static Thread thread;
        private static Dispatcher dispatcher;
        private readonly ProcessAttachingType attachingType;
        private Action closeLast;

        public ViewSession(ProcessAttachingType attachingType) => this.attachingType = attachingType;

        /// <summary> Запускает поток окон плагина. </summary>
        public static void Initialize()
        {
            using (var started = new ManualResetEventSlim())
            {
                thread = new Thread(() =>
                {
                    dispatcher = Dispatcher.CurrentDispatcher;
                    started.Set();
                    Dispatcher.Run();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                started.Wait();
            }
        }

        /// <summary> Останавливает поток окон плагина. </summary>
        public static void Shutdown()
        {
            dispatcher?.BeginInvoke(DispatcherPriority.Send, new Action(() => Dispatcher.CurrentDispatcher.InvokeShutdown()));
            thread?.Join();
            dispatcher = null;
        }

        public void ShowView(Func<DispatcherObject> generator) => dispatcher.Invoke(() =>
        {
            var window = (Window)generator();
            window.Topmost = attachingType == ProcessAttachingType.Top;
            window.Show();
            closeLast = window.Close;
        });

        /// <summary> Закрывает последнее показанное окно. </summary>
        public void Close() => dispatcher.Invoke(() => closeLast?.Invoke());
    }
}

namespace Awesome.Iiko.ViewSession.Enums
{
    public enum ProcessAttachingType
    {
        None,
        Top
    }
}
