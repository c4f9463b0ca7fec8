// Stand-in for Nancy (not served by any registry here): the types that CustomBootstrapper names.
// Nothing in the plug-in hosts Nancy, so nothing more.
namespace Nancy
{
    public sealed class NancyContext
    {
    }

    public class DefaultNancyBootstrapper
    {
        protected virtual void ApplicationStartup(TinyIoc.TinyIoCContainer container, Bootstrapper.IPipelines pipelines)
        {
        }

        protected virtual void ConfigureRequestContainer(TinyIoc.TinyIoCContainer container, NancyContext context)
        {
        }
    }
}

namespace Nancy.Bootstrapper
{
    public interface IPipelines
    {
    }
}

namespace Nancy.TinyIoc
{
    public sealed class TinyIoCContainer
    {
    }
}
