// Stand-in for Ninject, which NuGet does not serve here: only the members VendorService calls.
// The construction is handed on to Microsoft.Extensions.DependencyInjection.
using Microsoft.Extensions.DependencyInjection;
using Ninject.Modules;
using System;
using System.Linq;

namespace Ninject
{
    public class StandardKernel
    {
        private readonly ServiceCollection _services = new ServiceCollection();
        private readonly ServiceProvider _provider;

        /// <summary>
        /// Loads the modules' bindings, and binds to itself each class that a bound class's constructor asks for, as Ninject does.
        /// </summary>
        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (NinjectModule module in modules)
            {
                module.Services = _services;
                module.Load();
            }
            foreach (ServiceDescriptor descriptor in _services.ToList())
            {
                BindSelf(descriptor.ImplementationType);
            }
            _provider = _services.BuildServiceProvider();
        }

        /// <summary>
        /// Ninject self-binds an unbound concrete T on request, unlike this stub, which throws
        /// InvalidOperationException; Ninject throws ActivationException for unresolvable types.
        /// </summary>
        public T Get<T>()
        {
            return _provider.GetRequiredService<T>();
        }

        private void BindSelf(Type type)
        {
            foreach (Type parameter in type.GetConstructors().SelectMany(c => c.GetParameters()).Select(p => p.ParameterType))
            {
                if (parameter.IsClass && !parameter.IsAbstract && !_services.Any(d => d.ServiceType == parameter))
                {
                    _services.AddTransient(parameter);
                    BindSelf(parameter);
                }
            }
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        internal IServiceCollection Services { get; set; }

        /// <summary>
        /// Declares the module's bindings.
        /// </summary>
        public abstract void Load();

        protected BindingSyntax<T> Bind<T>()
        {
            return new BindingSyntax<T>(Services);
        }
    }

    public class BindingSyntax<T>
    {
        private readonly IServiceCollection _services;

        public BindingSyntax(IServiceCollection services)
        {
            _services = services;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            _services.AddTransient(typeof(T), typeof(TImplementation));
        }
    }
}
