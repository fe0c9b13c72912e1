/*
 * Fluent builder that collects one registration, made up of source and target types, key, scope,
 * fixed instance and injected properties, and registers it with the container's registry. Settings
 * accumulate through chained calls; Apply, or disposing the builder, turns them into a
 * RegistryContext and hands it to the registry, and later calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;


using IInject.Expressions;
using IInject.Internal;

namespace IInject.Registration
{
    public class DefaultContextBuilder : DisposableContainerMember, IContextBuilder
    {
        private readonly IRegistryProvider _registry;
        private InjectionExpressionVisitor _expressionVisitor;

        private readonly List<InjectPropertyContext> _properties = new List<InjectPropertyContext>();

        protected internal DefaultContextBuilder(IContainer container) : base(container)
        {
            // Takes the registry from the container now, so the registration goes to that registry
            // object.
            _registry = container.Registry;
        }

        public DefaultContextBuilder(Type from, IContainer container)
            : this(container)
        {
            FromType = from;
        }

        protected string Key { get; set; }

        protected Scope Scope { get; set; }

        protected object Instance { get; set; }

        protected Type FromType { get; private set; }

        protected Type ToType { get; set; }

        protected bool HasRegistered { get; private set; }

        protected List<InjectPropertyContext> Properties
        {
            get
            {
                return _properties;
            }
        }

        protected IRegistryProvider Registry
        {
            get
            {
                return _registry;
            }
        }

        protected InjectionExpressionVisitor ExpressionVisitor
        {
            get
            {
                if (_expressionVisitor == null)
                {
                    // Created lazily on first use, the visitor shares this builder's property
                    // list, which Build later copies into the context.
                    _expressionVisitor = new InjectionExpressionVisitor(_properties);
                }
                return _expressionVisitor;
            }
        }

        public IContainer Apply()
        {
            // Prevents registering twice, for example when Apply is called and the builder is then
            // disposed.
            if (!HasRegistered)
            {
                ApplyCore();
                HasRegistered = true;
            }
            return this.Container;
        }

        public virtual IContextBuilder<T> From<T>()
        {
            // The cast succeeds only when this object also implements IContextBuilder<T>, as
            // GenericContextBuilder<T> does.
            return (IContextBuilder<T>)From(typeof(T));
        }

        public virtual IContextBuilder From(Type from)
        {
            if (from != null)
            {
                FromType = from;
            }
            return this;
        }

        public virtual IContextBuilder To(Type toType)
        {
            // A type that is not assignable to FromType is ignored, which leaves the earlier
            // target or the fallback to FromType in Build; FromType must already be set.
            if (FromType.IsAssignableFrom(toType))
            {
                ToType = toType;
            }
            return this;
        }

        public virtual IContextBuilder With(string key)
        {
            Key = key;
            return this;
        }

        public virtual IContextBuilder With(Scope scope)
        {
            Scope = scope;
            return this;
        }

        public virtual IContextBuilder Return<T>(T instance)
        {
            // A default value such as null is ignored. An accepted instance also fixes the target
            // type to its runtime type and forces singleton scope, so the activator returns that
            // instance.
            if (!object.Equals(instance, default(T)))
            {
                var type = instance.GetType();
                if (FromType.IsAssignableFrom(type))
                {
                    ToType = type;
                    Instance = instance;
                    With(Scope.Singleton);
                }
            }
            return this;
        }

        public virtual IContextBuilder Inject<T>(Expression<Func<T, object>> propExpression)
        {
            VisitExpression(propExpression);
            return this;
        }

        protected virtual void ApplyCore()
        {
            _registry.Register(FromType, Build());
        }

        protected virtual RegistryContext Build()
        {
            // Without a To call the type maps to itself: From<Foo>() alone registers Foo as Foo.
            var context = new RegistryContext
            {
                Key = Key,
                Scope = Scope,
                FromType = FromType,
                ToType = ToType ?? FromType,
                Instance = Instance
            };

            if (_properties.Count > 0)
            {
                context.Properties.AddRange(Properties);
            }

            return context;
        }

        protected virtual void VisitExpression(Expression propExpression)
        {
            if (propExpression != null)
            {
                ExpressionVisitor.Visit(propExpression);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing applies any pending registration, so a using block registers on exit.
            Apply();
        }
    }
}
