/*
 * Registry for keyed registrations that maps each type to a sequence of key and context pairs,
 * from which lookups pick a context by its key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace IInject.Registration
{
    public class KeyedContextRegistry : RegistryBase<IEnumerable<Tuple<string, RegistryContext>>>
    {
        public KeyedContextRegistry(IContainer container) : base(container) { }

        public override RegistryContext Get(Type type, string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                // Single throws when no pair or more than one pair carries the key, and it throws
                // on a null sequence when the type was never registered.
                return this.Get(type).Single(r => r.Item1 == key).Item2;
            }
            return null;
        }

        public override IEnumerable<RegistryContext> GetAll(Type type)
        {
            var contexts = this.Get(type);
            if (contexts != null)
            {
                return contexts.Select(r => r.Item2);
            }
            return null;
        }

        public override bool Register(Type from, RegistryContext context)
        {
            if(context.Key != null)
            {
                // Appends the key and context pair to the type's sequence, so each key of a type
                // keeps its own registration.
                var pairs = new[] { Tuple.Create(context.Key, context) };
                base.AddOrUpdate(from, pairs, existing => existing.Concat(pairs).ToArray());
                return true;
            }
            return false;
        }

        public override bool Register(Type from, IEnumerable<RegistryContext> contexts)
        {
            return false;//explicitly ban
        }

        public override bool Contains(Type type, string key)
        {
            return !string.IsNullOrEmpty(key) && Contains(type);
        }
    }
}
