/*
 * Creates instances from TypeDependency trees. Constructor children are activated first and passed
 * as arguments, then property children are set through a property activator that calls back into
 * this one, and singletons are stored on their node after creation.
 */
using System.Collections.Generic;

namespace IInject.Resolution.Activation
{
    public class DefaultDependencyActivator : ITypeDependencyActivator
    {
        public DefaultDependencyActivator()
        {
            PropertyActivator = new PropertyDependencyActivator(this);
        }

        protected IPropertyDependencyActivator PropertyActivator { get; private set; }

        public T Activate<T>(TypeDependency dependency)
        {
            return (T)Activate(dependency);
        }

        public object Activate(TypeDependency dependency)
        {
            if (dependency.Scope == Scope.Singleton && dependency.Instance != null) { return dependency.Instance; }

            // Constructor must have been filled by the dependency builder; only singletons that
            // already have an instance skip it.
            var childDependencies = dependency.Constructor.Dependencies;
            var instance = Create(dependency, childDependencies);

            if (dependency.Scope == Scope.Singleton)
            {
                // Stores the instance so the check above returns it on every later activation of
                // this context.
                dependency.Instance = instance;
            }

            return instance;
        }

        protected object[] Activate(IList<TypeDependency> dependencies)
        {
            object[] args = new object[dependencies.Count];
            if(dependencies.Count > 0)
            {
                for (int i = 0; i < dependencies.Count; i++)
                {
                    args[i] = Activate(dependencies[i]);
                }
            }
            return args;
        }

        private object Create(TypeDependency type, IList<TypeDependency> dependencies)
        {
            // Activator.CreateInstance picks the constructor that matches the argument values,
            // which are activated in the same order as the constructor's parameters.
            var instance = System.Activator.CreateInstance(type.Dependent, Activate(dependencies));
            if (type.Dependencies.Count > 0)
            {
                var props = type.Dependencies;
                for (int i = 0; i < props.Count; i++)
                {
                    PropertyActivator.Activate(props[i], instance);
                }
            }
            return instance;
        }
    }
}
