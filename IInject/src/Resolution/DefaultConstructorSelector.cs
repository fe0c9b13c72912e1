/*
 * Selects a constructor for a type dependency and by default accepts only a public parameterless
 * one. Subclasses can override GetConstructors and use the protected Select, which takes the first
 * constructor whose parameter types the container's resolver reports as resolvable.
 */
using System;

using IInject.Internal;

namespace IInject.Resolution
{
    public class DefaultConstructorSelector : ContainerMember, IConstructorSelector
    {
        public DefaultConstructorSelector(IContainer container) : base(container) 
        {
            // Reads the resolver from the container at construction, so the container must already
            // expose it.
            DependencyResolver = container.Resolver;
        }

        protected IDependencyResolver DependencyResolver { get; private set; }

        public virtual ConstructorDependency Select(TypeDependency type)
        {
            var ctors = GetConstructors(type.Dependent);

            if (ctors.Length == 1 && ctors[0].GetParameters().Length == 0)
            {
                return new ConstructorDependency(ctors[0]);
            }
            return null;
        }

        protected virtual System.Reflection.ConstructorInfo[] GetConstructors(Type type)
        {
            // Type.GetConstructor with EmptyTypes finds the public instance constructor with no
            // parameters and yields null when there is none, which gives an empty array.
            var ctor = type.GetConstructor(Type.EmptyTypes);
            return ctor == null ? new System.Reflection.ConstructorInfo[0] : new[] { ctor };
        }

        protected virtual ConstructorDependency Select(System.Reflection.ConstructorInfo[] ctors)
        {
            for(int i = 0; i < ctors.Length; i++)
            {
                var parameters = ctors[i].GetParameters();
                if(CanResolveParameters(parameters))
                {
                    return new ConstructorDependency(ctors[i]);
                }
            }
            return null;
        }

        /// <summary>
        /// An empty parameter list returns true, so a parameterless constructor always qualifies.
        /// </summary>
        protected virtual bool CanResolveParameters(System.Reflection.ParameterInfo[] parameters)
        {
            for (int i = 0; i < parameters.Length; i ++ )
            {
                if (!DependencyResolver.CanResolve(parameters[i].ParameterType))
                {
                    return false;
                }
                   
            }
            return true;
        }
    }
}
