/*
 * Holds the process-wide current container in a volatile static field.
 */
using System.Threading;

namespace IInject
{
    public class ContainerProvider
    {
        private static volatile IContainer _container;

        private ContainerProvider() { }

        public static IContainer Current
        {
            get
            {
                return _container;
            }
        }

        public static void SetCurrent(IContainer container)
        {
            // Null is ignored, so a container that has been set can be replaced but never cleared.
            if (container != null)
            {
                Interlocked.Exchange(ref _container, container);
            }
        }
    }
}
