/*
 * Abstract periodic worker built on System.Timers.Timer. On each tick it calls the subclass's
 * Elapsed and logs any exception it throws. Unless IsParallel is true, a flag makes ticks that
 * arrive while an earlier Elapsed is still running return without doing anything. Start and Stop
 * do nothing when the timer is already in the requested state, and disposal stops and releases the
 * timer only once.
 */
using System;
using Serilog;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Plugin.Test.App.Workers
{
    public abstract class BaseWorker : IDisposable
    {
        /// <summary>
        /// Название <see cref="BaseWorker"/>
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Логгер
        /// </summary>
        public ILogger Logger { get; private set; }
        /// <summary>
        /// <see cref="Timer"/> задержки
        /// </summary>
        private readonly Timer Timer;
        /// <summary>
        /// Флаг состояния задержки
        /// </summary>
        public bool Enabled => Timer?.Enabled ?? false;
        /// <summary>
        /// Интервал задержки
        /// </summary>
        public double Interval => Timer?.Interval ?? 0;
        /// <summary>
        /// Выполять ли задачу паралельно
        /// </summary>
        public bool IsParallel { get; set; }

        /// <summary>
        /// Set while a non-parallel Elapsed is running; any tick that sees it as true returns at
        /// once.
        /// </summary>
        private bool _isParallelLocked;
        private bool _isDisposed;

        /// <summary>
        /// Основное зхадание
        /// </summary>
        public abstract void Elapsed();

        /// <summary>
        /// Запустит полноценную работу воркера
        /// </summary>
        protected BaseWorker(string name, TimeSpan interval, bool isRunOnInitialization = false, ILogger logger = null)
        {
            Name = name;
            Logger = logger;
            _isParallelLocked = false;
            IsParallel = false;

            // The TimeSpan is converted to milliseconds, so TimeSpan.FromSeconds(10) gives an
            // Interval of 10000. A zero or negative interval makes the Timer setter throw.
            Timer = new Timer { Interval = interval.TotalMilliseconds };
            Timer.Elapsed += TimerElapsed;
            // Start runs inside the base constructor, before any derived constructor body, so
            // ticks can start before the subclass has finished initialising.
            if (isRunOnInitialization) Start();
        }

        /// <summary>
        /// Запустит работу воркера
        /// </summary>
        public void Start()
        {
            // If the timer is already running, it is not restarted and no second start line is
            // logged.
            if (Timer == null || Enabled) return;
            Timer.Start();
            Logger?.Information("Worker started\n  Name: '{Name}'\n  Interval: {Interval} ms", Name, Interval);
        }

        /// <summary>
        /// Остановит работу воркера
        /// </summary>
        public void Stop()
        {
            if (Timer == null || !Enabled) return;
            Timer.Stop();
            Logger?.Information("Worker '{Name}' stoped", Name);
        }

        /// <summary>
        /// Вызывается при достижении интервала задержки
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ElapsedEventArgs</param>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Skipped ticks are dropped, not queued, and this early return does not clear the
                // flag.
                if (_isParallelLocked) return;
                if (!IsParallel) _isParallelLocked = true;
                Elapsed();
            }
            catch (Exception exc) { Logger?.Error(exc, "Worker '{Name}' return exception:", Name); }
            // Reached after Elapsed returns or throws, because the catch swallows the exception,
            // so the next tick can run.
            _isParallelLocked = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing.
            if (_isDisposed) return;
            // The finalizer passes false, so on that path the timer is left alone and only the
            // disposed flag is set.
            if (disposing && Timer != null)
            {
                Stop();
                Timer.Close();
                Timer.Dispose();
            }
            _isDisposed = true;
        }

        ~BaseWorker() => Dispose(false);
    }
}
