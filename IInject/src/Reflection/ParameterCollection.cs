/*
 * Read-only, position-ordered list of parameter wrappers for one method, each obtained from a
 * ParameterProvider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace IInject.Reflection
{
    public class ParameterCollection : IEnumerable<Parameter>
    {
        private List<Parameter> _list = new List<Parameter>();

        public ParameterCollection(MethodBase method, ParameterProvider provider)
        {
            OwningMethod = method;
            ParameterProvider = provider;
            var parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                var parameter = provider.GetParameter(parameters[i]);
                // Inserting at Position keeps the list ordered when positions arrive as 0, 1, 2;
                // List.Insert throws ArgumentOutOfRangeException for a position beyond the current
                // count.
                _list.Insert(parameter.Position, parameter);
            }
        }

        public Parameter this[int position]
        {
            get
            {
                // Throws ArgumentOutOfRangeException for a position outside 0 to Count - 1.
                return _list[position];
            }
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public MethodBase OwningMethod { get; private set; }

        public ParameterProvider ParameterProvider { get; private set; }

        public int IndexOf(Parameter parameter)
        {
            // Returns the parameter's own Position instead of searching, which matches its list
            // index because the constructor inserted it there; an absent parameter gives -1.
            if(Contains(parameter))
            {
                return parameter.Position;
            }

            return -1;
        }

        public bool Contains(Parameter parameter)
        {
            // Uses the list's default equality on Parameter.
            return _list.Contains(parameter);
        }

        public IEnumerator<Parameter> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
