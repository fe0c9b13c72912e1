/*
 * Declares a parameterless attribute with no members or state, usable as a marker.
 */
using System;

namespace IInject.Attributes
{
    public class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }
    }
}
