/*
 * Delegate that takes a typed context builder and returns a container.
 */
namespace IInject.Registration
{
    public delegate IContainer Registrator<T>(IContextBuilder<T>  cb);

}
