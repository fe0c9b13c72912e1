/*
 * Defines a store of RegistryContext entries looked up by source type and string key, with single
 * and bulk registration that each return a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IInject.Resolution;

namespace IInject.Registration
{
    public interface IRegistry : IDisposable
    {
        bool Contains(Type type, string key);

        RegistryContext Get(Type type, string key);

        IEnumerable<RegistryContext> GetAll(Type type);

        bool Register(Type from, RegistryContext context);

        bool Register(Type from, IEnumerable<RegistryContext> contexts);
    }
}
