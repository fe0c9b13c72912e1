/*
 * Base for non-disposable classes that keep the container they were created with.
 */
using System.Collections.Concurrent;

namespace IInject.Internal
{
    public abstract class ContainerMember
    {
        public ContainerMember(IContainer container)
        {
            Container = container;
        }

        protected IContainer Container { get; private set; }
    }
}
