/*
 * Base for disposable classes that keep the container they were created with.
 */
namespace IInject.Internal
{
    public abstract class DisposableContainerMember : DisposableObject
    {
        protected DisposableContainerMember(IContainer container)
        {
            Container = container;
        }

        protected IContainer Container { get; private set; }
    }
}
