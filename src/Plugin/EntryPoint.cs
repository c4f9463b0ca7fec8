/*
 * Starts and stops the plugin inside the front host. The constructor configures Serilog with a
 * Sentry sink and a host sink, initializes the test context and the view session, and then runs
 * the plugin body, which pushes its disposables onto a shared stack. Dispose undoes this in
 * reverse order: it stops the plugin, pops and disposes each subscription, shuts down the view
 * session, and finally flushes the logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Awesome.Iiko.ViewSession;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Sentry.Serilog;
using Serilog;
using Serilog.Events;
using Plugin.Extension;

namespace Plugin {

    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : IFrontPlugin, IDisposable {

        /// <summary>
        /// A LIFO stack, so Dispose releases subscriptions in the reverse of the order in which
        /// Test.Plugin.Run registered them.
        /// </summary>
        readonly Stack<IDisposable> subscriptions;

        /// <summary>
        /// Startup failures are written to the host log and swallowed, so the host still gets an
        /// instance. Steps after the failing one are skipped: if logger setup throws, for example,
        /// ViewSession is never initialized.
        /// </summary>
        public EntryPoint() {
            subscriptions = new Stack<IDisposable>();

            try {
                InitializeComponents();

                ViewSession.Initialize();

                Test.Plugin.Run(subscriptions);

                // Warning level meets the Sentry MinimumEventLevel set below, so this line is sent
                // as a Sentry event rather than kept only as a breadcrumb.
                Log.Warning("Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                    "%plugin_project_name%", "0.1.79", "dev");
            } catch (Exception e) {
                PluginContext.Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// The logger is configured before the test context so that Log.Logger is already set for
        /// later steps.
        /// </summary>
        void InitializeComponents() {
            InitializeLogger();

            Test.PluginContext.Initialize();
        }

        static void InitializeLogger() {
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", "%plugin_project_name%")
                .Enrich.WithProperty("SourceName", "plugin")
                .Enrich.WithProperty("ReleaseVersion", "0.1.79")
                .Enrich.WithProperty("ReleaseType", "dev")
                .WriteTo.Sentry(item => {
                    item.Dsn = "https://public-key@sentry.example/0";
                    item.SendDefaultPii = true;
                    item.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                    item.MaxBreadcrumbs = 300;
                    item.Environment = "dev";
                    item.Release = "0.1.79";
                    // Information and higher entries become breadcrumbs, up to 300 of them, while
                    // Warning and higher entries are sent as events.
                    item.MinimumBreadcrumbLevel = LogEventLevel.Information;
                    item.MinimumEventLevel = LogEventLevel.Warning;

                    item.DefaultTags.Add("ProjectName", "%plugin_project_name%");
                    item.DefaultTags.Add("SourceName", "plugin");
                    item.DefaultTags.Add("ReleaseVersion", "0.1.79");
                    item.DefaultTags.Add("ReleaseType", "dev");

                    // Terminal and restaurant are read once while the logger is built, so these
                    // tags stay fixed for the logger's lifetime.
                    AddIikoTags(item);
                })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        static void AddIikoTags(SentrySerilogOptions item) {
            var terminal = PluginContext.Operations.GetHostTerminal();
            item.DefaultTags.Add("TerminalId", terminal.Id.ToString());
            item.DefaultTags.Add("TerminalName", terminal.Name);

            var restaurant = PluginContext.Operations.GetHostRestaurant();
            item.DefaultTags.Add("RestaurantName", restaurant.Name);
            item.DefaultTags.Add("DepartmentCode", restaurant.DepartmentCode);
        }

        public void Dispose() {
            try {
                Test.Plugin.Stop();
            } catch (System.Runtime.InteropServices.InvalidComObjectException) {
            } catch (Exception e) {
                PluginContext.Log.Error(e.Message, e);
            }

            // Each disposal has its own try block, so one failing subscription does not leave the
            // rest undisposed. InvalidComObjectException, raised when the COM object behind a
            // subscription is already released, is ignored.
            while (subscriptions.Any()) {
                try {
                    subscriptions.Pop().Dispose();
                } catch (System.Runtime.InteropServices.InvalidComObjectException) {
                } catch (Exception e) {
                    PluginContext.Log.Error(e.Message, e);
                }
            }

            try {
                ViewSession.Shutdown();
            } catch (Exception e) {
                PluginContext.Log.Error(e.Message, e);
            }

            // Serilog is closed only after every step that might still log has finished.
            Log.CloseAndFlush();

            // Written to the host log because Serilog is already closed at this point.
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
