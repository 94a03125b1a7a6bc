// Stand-in of M2MDiagnosticPlatform.Core: only the members this program calls.
using System;
using System.Collections.Generic;

namespace M2MDiagnosticPlatform.Core.M2MServiceSingleton
{
    public static class ServiceSingleton
    {
        /// <summary>
        /// The provider that SD resolves through.
        /// </summary>
        public static IServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// Asked for what a container does not hold itself; empty here.
        /// </summary>
        public static IServiceProvider FallbackServiceProvider { get; } = new M2MDiagnosticServiceContainer();
    }

    /// <summary>
    /// Answers from its own services first, then from its fallback providers in order.
    /// </summary>
    public class M2MDiagnosticServiceContainer : IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly List<IServiceProvider> fallbackProviders = new List<IServiceProvider>();

        public void AddFallbackProvider(IServiceProvider provider)
        {
            fallbackProviders.Add(provider);
        }

        public void AddService(Type serviceType, object serviceInstance)
        {
            services[serviceType] = serviceInstance;
        }

        public object GetService(Type serviceType)
        {
            object service;
            if (services.TryGetValue(serviceType, out service))
            {
                return service;
            }
            foreach (IServiceProvider provider in fallbackProviders)
            {
                service = provider.GetService(serviceType);
                if (service != null)
                {
                    return service;
                }
            }
            return null;
        }
    }
}
