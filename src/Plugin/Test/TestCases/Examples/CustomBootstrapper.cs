/*
 * Nancy bootstrapper whose application-startup and request-container hooks are overridden with
 * empty bodies, so neither calls its DefaultNancyBootstrapper base implementation.
 */
using Nancy;
using Nancy.Bootstrapper;
using Nancy.TinyIoc;

namespace Plugin.Test.TestCases.Examples
{
    public class CustomBootstrapper : DefaultNancyBootstrapper
    {
        protected override void ApplicationStartup(TinyIoCContainer container, IPipelines pipelines)
        {
        }

        protected override void ConfigureRequestContainer(TinyIoCContainer container, NancyContext context)
        {
        }
    }
}
