/*
 * Declares a descriptor class that has only an empty public constructor.
 */
namespace IInject.Reflection
{
    public class ReflectionTypeDescriptor
    {
        public ReflectionTypeDescriptor()
        {
        }
    }
}
