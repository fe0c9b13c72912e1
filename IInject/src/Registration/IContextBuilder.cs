/*
 * Describes a fluent builder for one registration: each configuring call returns a builder so
 * calls chain, and Apply returns the container. The generic form fixes the source type, limits
 * To<TTo> to subtypes of it and selects injected properties by lambda, while the enumerable form
 * also accepts instances through Add.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using IInject.Resolution;


namespace IInject.Registration
{
    public interface IContextBuilder : IDisposable
    {
        IContainer Apply();


        /// <summary>
        /// Registers the type to resolve from
        /// </summary>
        IContextBuilder<T> From<T>();

        /// <summary>
        /// Registers the type to resolve from
        /// </summary>
        IContextBuilder From(Type fromType);

        IContextBuilder To(Type toType);

        IContextBuilder With(string key);

        IContextBuilder With(Scope scope);

        IContextBuilder Return<T>(T instance);

        IContextBuilder Inject<T>(Expression<Func<T, object>> propExpression);
    }

    public interface IContextBuilder<TFrom> : IContextBuilder
    {
        IContextBuilder<TFrom> To<TTo>() where TTo : TFrom;

        IContextBuilder<TFrom> Inject(Expression<Func<TFrom, object>> propExpression);

        IContextBuilder<TFrom> Inject<T>(Expression<Func<TFrom, T>> propExpression, T value);
    }


    public interface IEnumerableContextBuilder<T> : IContextBuilder
    {
        void Add(T instance);
    }
}
