// Stand-in for Ninject (not served by any registry here): a small working container with the members
// that the plug-in calls. A type has one binding; binding it again replaces the last one.
using System;
using System.Collections.Generic;
using Ninject.Modules;

namespace Ninject
{
    public interface IKernel
    {
        Binding<T> Bind<T>();
        T Get<T>();
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Kernel = this;
                module.Load();
            }
        }

        public Binding<T> Bind<T>() => new Binding<T>(this);

        /// <summary>
        /// Any unbound type throws InvalidOperationException in this stub, while Ninject throws
        /// ActivationException and can build an unbound concrete class by itself.
        /// </summary>
        public T Get<T>()
        {
            Func<object> resolve;
            lock (bindings)
                if (!bindings.TryGetValue(typeof(T), out resolve))
                    throw new InvalidOperationException($"No binding for {typeof(T)}.");
            return (T)resolve();
        }

        internal void Set(Type type, Func<object> resolve)
        {
            lock (bindings)
                bindings[type] = resolve;
        }
    }

    public sealed class Binding<T>
    {
        private readonly StandardKernel kernel;
        private Func<IKernel, T> method;

        internal Binding(StandardKernel kernel) => this.kernel = kernel;

        public Binding<T> ToMethod(Func<IKernel, T> value)
        {
            method = value;
            kernel.Set(typeof(T), () => method(kernel));
            return this;
        }

        public Binding<T> InSingletonScope()
        {
            var instance = new Lazy<T>(() => method(kernel));
            kernel.Set(typeof(T), () => instance.Value);
            return this;
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule : IDisposable
    {
        public IKernel Kernel { get; internal set; }

        public abstract void Load();

        protected Binding<T> Bind<T>() => Kernel.Bind<T>();

        public void Dispose() => Kernel = null;
    }
}
