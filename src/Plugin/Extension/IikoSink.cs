/*
 * Forwards each Serilog event to the iikoFront log in PluginContext.Log. The event's rendered
 * message, plus the exception text on a new line when there is one, goes to the ILog method that
 * matches the event's level. IikoSinkExtensions lets a logger configuration attach a new sink
 * through WriteTo.IikoSink().
 */
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Plugin.Extension {

    /// <summary> Пишет события Serilog в лог iikoFront. </summary>
    public sealed class IikoSink : ILogEventSink {

        public void Emit(LogEvent logEvent) {
            // Log is read again on every Emit, so the sink uses whatever the host has put there at
            // that moment. If Log is still null, the call below throws.
            var log = Resto.Front.Api.PluginContext.Log;
            var message = logEvent.Exception == null
                ? logEvent.RenderMessage()
                : logEvent.RenderMessage() + Environment.NewLine + logEvent.Exception;

            // ILog has no level below Debug, so Verbose is folded into Debug. The default branch
            // covers Error and Fatal, and both carry the exception only inside the message text.
            switch (logEvent.Level) {
                case LogEventLevel.Verbose:
                case LogEventLevel.Debug:
                    log.Debug(message);
                    break;
                case LogEventLevel.Information:
                    log.Info(message);
                    break;
                case LogEventLevel.Warning:
                    log.Warn(message);
                    break;
                default:
                    log.Error(message);
                    break;
            }
        }
    }

    public static class IikoSinkExtensions {

        public static LoggerConfiguration IikoSink(this LoggerSinkConfiguration sinkConfiguration) {
            return sinkConfiguration.Sink(new IikoSink());
        }
    }
}
