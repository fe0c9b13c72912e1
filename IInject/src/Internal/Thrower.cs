/*
 * Throws a plain Exception whose message comes from a resource string formatted with the
 * unresolvable type's full name.
 */
using System;
using IInject.Properties;

namespace IInject.Internal
{
    internal static class Thrower
    {
        internal static void CannotResolveConstructor(Type type)
        {
            throw new Exception(string.Format(Resources.CannotResolveConsctuctorMessage, type.FullName));
        }
    }
}
