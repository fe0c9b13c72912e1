/*
 * Turns registrations into TypeDependency trees. Resolve fetches the RegistryContext for a type
 * and key from the container's registry provider and passes it to Build, which gets the type's
 * dependency from a TypeDependencyBuilder. Build then resolves, recursively, each property
 * dependency whose property type is registered, storing the result as that property's Parent.
 * ResolveAll does the same for every registration of a type.
 */
using System;
using System.Collections.Generic;
using IInject.Resolution.Activation;
using IInject.Registration;
using IInject.Internal;

namespace IInject.Resolution
{
    public class DefaultDependencyResolver : ContainerMember, ITypeDependencyResolver
    {
        private IRegistryProvider _registryProvider;

        public DefaultDependencyResolver(IContainer container)
            : base(container)
        {
            this.Builder = new TypeDependencyBuilder(this, container);
            // container.Activator is read here, at construction, so it must already be set, unlike
            // Registry, which is read lazily.
            this.PropertyActivator = new PropertyDependencyActivator(container.Activator);
        }

        protected IRegistryProvider Registry
        {
            get
            {
                // Fetched on first use and cached, so the container's Registry only needs to exist
                // once resolution starts.
                if (_registryProvider == null)
                {
                    _registryProvider = this.Container.Registry;
                }

                return _registryProvider;
            }
        }

        protected ITypeDependencyBuilder Builder
        {
            get;
            private set;
        }

        protected IPropertyDependencyActivator PropertyActivator
        {
            get;
            private set;
        }

        #region IDependencyResolver
        public bool CanResolve(Type type)
        {
            return this.Registry.CanResolve(type, null);
        }
        #endregion

        public TypeDependency Resolve<T>()
        {
            return this.Resolve(typeof(T), null);
        }

        public TypeDependency Resolve<T>(string key)
        {
            return this.Resolve(typeof(T), key);
        }

        public TypeDependency Resolve(Type type)
        {
            return this.Resolve(type, null);
        }

        public TypeDependency Resolve(Type type, string key)
        {
            RegistryContext context = this.Registry.Resolve(type, key);
            return this.Build(context);
        }

        public IEnumerable<TypeDependency> ResolveAll<T>()
        {
            return this.ResolveAll(typeof(T));
        }

        public IEnumerable<TypeDependency> ResolveAll(Type type)
        {
            var items = new List<TypeDependency>();
            var enumerable = this.Registry.ResolveAll(type);

            // A null result from the provider yields an empty list; the list is filled eagerly, so
            // each context is built once per call.
            if (enumerable != null)
            {
                foreach (var context in enumerable)
                {
                    items.Add(this.Build(context));
                }
            }

            return items;
        }

        /// <summary>
        /// Build a high level type dependency object
        /// </summary>
        public virtual TypeDependency Build(RegistryContext context)
        {
            var typeDependency = this.Builder.Build(context);

            IList<PropertyDependency> properties = typeDependency.Dependencies;
            if (properties.Count > 0)
            {
                for (int i = 0; i < properties.Count; i++)
                {
                    var prop = properties[i].Dependent;
                    // Property types are looked up with a null key; e.g. if Foo has properties of
                    // types IBar and string and only IBar is registered, entry 0 gets
                    // Resolve(IBar) as Parent and entry 1 keeps what the builder set.
                    if (this.CanResolve(prop.PropertyType))
                    {
                        properties[i].Parent = this.Resolve(prop.PropertyType);
                    }
                }
            }

            return typeDependency;

        }
    }
}
