/*
 * Registry for keyed collections that maps each type to a sequence of pairs of a key and the
 * contexts of the collection registered under that key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IInject.Registration
{
    public class KeyedEnumerableContextRegistry : RegistryBase<IEnumerable<Tuple<string, IEnumerable<RegistryContext>>>>
    {
        public KeyedEnumerableContextRegistry(IContainer container) : base(container) { }

        public override RegistryContext Get(Type type, string key)
        {
            return null;
        }

        public override IEnumerable<RegistryContext> GetAll(Type type)
        {
            var contexts = this.Get(type);
            if (contexts != null)
            {
                return contexts.SelectMany(r => r.Item2);
            }
            return null;
        }

        public override bool Register(Type from, RegistryContext context)
        {
            return false;//explicitly ban
        }

        public override bool Register(Type from, IEnumerable<RegistryContext> contexts)
        {
            var list = contexts.ToList();
            if (list.Count > 0 && list[0].Key != null)
            {
                var pairs = new[] { Tuple.Create(list[0].Key, (IEnumerable<RegistryContext>)list) };
                base.AddOrUpdate(from, pairs, existing => existing.Concat(pairs).ToArray());
                return true;
            }
            return false;
        }

        public override bool Contains(Type type, string key)
        {
            // No single context is resolved from a collection, so lookups pass on to the other
            // registries.
            return false;
        }
    }
}
