/*
 * Abstract registry built on a TypedCollection keyed by Type. It declares the lookups by type and
 * key and the single and batch registrations that each concrete registry supplies, and it stores
 * entries of the item type it chooses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using IInject.Collections;

namespace IInject.Registration
{
    public abstract class RegistryBase<T> : TypedCollection<T>, IRegistry
    {
        public RegistryBase(IContainer container) : base(container) { }

        public abstract bool Contains(Type type, string key);

        public abstract RegistryContext Get(Type type, string key);

        public abstract IEnumerable<RegistryContext> GetAll(Type type);

        public abstract bool Register(Type from, RegistryContext context);

        public abstract bool Register(Type from, IEnumerable<RegistryContext> contexts);

    }
}
