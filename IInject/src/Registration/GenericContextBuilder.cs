/*
 * Typed form of the context builder whose methods take the source type from T and recast their
 * result to the typed interface.
 */
using System;
using System.Linq.Expressions;

using IInject.Expressions;
using IInject.Internal;

namespace IInject.Registration
{
    public class GenericContextBuilder<T> : DefaultContextBuilder, IContextBuilder<T>
    {
        public GenericContextBuilder(IContainer container) : base(typeof(T), container) 
        {
        }

        public IContextBuilder<T> To<TTo>() where TTo : T
        {
            return (IContextBuilder<T>)To(typeof(TTo));
        }

        public new IContextBuilder<T> Inject(Expression<Func<T, object>> propExpression)
        {
            return (IContextBuilder<T>)this.Inject<T>(propExpression);
        }

        public IContextBuilder<T> Inject<TProperty>(Expression<Func<T, TProperty>> propExpression, TProperty value)
        {
            VisitExpression(propExpression);

            if (Properties.Count > 0)
            {
                // Assumes the visit appended the named property last and gives that property the
                // value; with no properties the value is dropped.
                Properties[Properties.Count - 1].Value = value;
            }

            return this;
        }
    }
}
