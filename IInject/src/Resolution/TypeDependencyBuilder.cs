/*
 * Turns a registry context into a TypeDependency whose constructor node lists one child per
 * constructor parameter, each obtained from the type dependency resolver.
 */
using IInject.Internal;
using IInject.Registration;

namespace IInject.Resolution
{
    public class TypeDependencyBuilder : ContainerMember, ITypeDependencyBuilder
    {
        private readonly ITypeDependencyResolver _resolver;

        public TypeDependencyBuilder(ITypeDependencyResolver resolver, IContainer container) : base (container)
        {
            _resolver = resolver;
        }

        public ITypeDependencyResolver Resolver
        {
            get
            {
                return _resolver;
            }
        }

        public TypeDependency Build(RegistryContext context)
        {
            // A context that already carries a built dependency is returned unchanged, which skips
            // constructor selection.
            if (context.Dependency != null) { return context.Dependency; }

            var dependency = new TypeDependency(context);

            // A singleton with a supplied instance is returned without a constructor, because the
            // activator returns that instance before it reads Constructor.
            if (context.Scope == Scope.Singleton && context.Instance != null)
            {
                return dependency; //no need to resolve dependencies
            }

            return FillDependency(dependency);
        }

        private TypeDependency FillDependency(TypeDependency dependency)
        {
            if (dependency.Constructor == null)
            {
                //Get Ctor
                var selector = new MostResolvableConstructorSelector(this.Container);
                var ctor = selector.Select(dependency);
                //resolve params                
                var parameters = ctor.GetParameters();
                // Children are added in parameter order because the activator passes them by
                // position as constructor arguments.
                for (int i = 0; i < parameters.Length; i++)
                {
                    ctor.Dependencies.Add(_resolver.Resolve(parameters[i].ParameterType));
                }
                dependency.Constructor = ctor;
            }
            return dependency;
        }
    }
}
