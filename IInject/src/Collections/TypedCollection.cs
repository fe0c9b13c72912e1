/*
 * Thread-safe map from a Type to one item, built on a ConcurrentDictionary and extended by the
 * registries. Adding and removing retry the dictionary's Try methods through DoUntil, and
 * disposing the collection disposes every IDisposable item before clearing it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using IInject.Internal;

namespace IInject.Collections
{
    public class TypedCollection<T> : DisposableContainerMember, IEnumerable<T>
    {
        private ConcurrentDictionary<Type, T> _collection = new ConcurrentDictionary<Type, T>();

        public TypedCollection(IContainer container) : base(container) { }

        public int Count
        {
            get
            {
                return _collection.Count;
            }
        }

        public object this[Type key]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown type, whereas Get returns default(T)
                // instead.
                return _collection[key];
            }
        }

        public T Get(Type type)
        {
            T item;
            if(_collection.TryGetValue(type, out item))
            {
                return item;
            }

            return default(T);
        }

        public void Add(Type type, T item)
        {
            // TryAdd fails while the type is present, so adding a type that is already stored
            // keeps the first item and stops after ten tries.
            DoUntil(() => _collection.TryAdd(type, item));
        }

        protected void AddOrUpdate(Type type, T item, Func<T, T> update)
        {
            // Stores item for a new type, or replaces the stored item with update's result.
            _collection.AddOrUpdate(type, item, (key, existing) => update(existing));
        }

        public bool Remove(Type type)
        {
            var result = false;
            if (_collection.ContainsKey(type))
            {
                var value = default(T);
                //Used DoUntil in case another thread is currently removing the same item
                DoUntil(() =>
                {
                    if(_collection.TryRemove(type, out value))
                    {
                        // Sets result only when this call did the removal, so the method returns
                        // false when another thread removed the item first.
                        return result = true;
                    }
                    return false;
                });
            }
            return result;
        }

        public void Clear()
        {
            _collection.Clear();
        }

        public bool Contains(Type type)
        {
            return _collection.ContainsKey(type);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _collection.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        
        /// <summary>
        /// Normally used in cases that results of an operation will not always have ideal results.
        /// </summary>
        /// <param name="func">the function to call</param>
        /// <remarks>this calls func 10 times or until func returns true</remarks>
        protected void DoUntil(Func<bool> func)
        {
            DoUntil(10, func);
        }

        protected void DoUntil(int count, Func<bool> func)
        {
            var i = 0;
            // Calls func at most count times: with a count of 3 the checks run for i of 0, 1 and
            // 2, and a count of zero or less never calls it.
            while(i++ < count)
            {
                if(func.Invoke())
                {
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                //Cleanup all items in the collection
                foreach(var item in _collection.Values.OfType<IDisposable>())
                {
                    if (item == null) { continue; }
                    item.Dispose();
                }
                _collection.Clear();
            }
        }

    }
}
