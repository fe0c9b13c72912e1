/*
 * Base classes for dependency tree nodes: each node records its kind and a list of child nodes,
 * and the two-parameter form adds the reflection member that the node stands for.
 */
using System.Collections.Generic;

namespace IInject.Resolution
{
    public abstract class Dependency<TChild> : IDependency<TChild> 
        where TChild : IDependency
    {

        protected Dependency(DependencyType dependencyType)
        {
            DependencyType = dependencyType;
            // Starts each node with an empty, never-null child list.
            Dependencies = new List<TChild>();
        }

        public DependencyType DependencyType { get; private set; }

        public IList<TChild> Dependencies { get; private set; }

    }

    public abstract class Dependency<TMember, TChild> : Dependency<TChild>, IDependency<TMember, TChild>
        where TMember : System.Reflection.MemberInfo
        where TChild : IDependency
    {
        
        protected Dependency(DependencyType dependencyType) : base(dependencyType) { }

        public TMember Dependent { get; set; }
    }
}
