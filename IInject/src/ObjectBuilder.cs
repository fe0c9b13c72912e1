/*
 * Builds an object of T from the current container without a prior registration, treating T as its
 * own target with singleton scope.
 */
using System;

using IInject.Registration;
using IInject.Resolution;
using IInject.Resolution.Activation;

namespace IInject
{
    public static class ObjectBuilder
    {
        public static T Inject<T>()
        {
            // ContainerProvider.SetCurrent must have been called first.
            var container = ContainerProvider.Current;

            var dependency = 
                container
                .Resolver
                .Build(new RegistryContext
                {
                    FromType = typeof(T),
                    ToType = typeof(T),
                    Scope = Scope.Singleton,
                });

            return container.Activator.Activate<T>(dependency);
        }
    }
}
