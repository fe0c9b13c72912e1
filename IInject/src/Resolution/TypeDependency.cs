/*
 * Tree node for one concrete type that combines its registry context with property children and a
 * constructor node, which the builder fills in later.
 */
using IInject.Registration;

namespace IInject.Resolution
{
    public class TypeDependency : Dependency<System.Type, PropertyDependency>
    {
        private readonly RegistryContext _context;
        private ConstructorDependency _construtor = null;

        public TypeDependency(RegistryContext context) : base(DependencyType.Type)
        {
            _context = context;
            // The node stands for the target type, so activation creates ToType, not FromType.
            Dependent = context.ToType;
            //Fill in PropertyDependencies
            var properties = context.Properties;
            if (properties.Count > 0)
            {
                for (int i = 0; i < properties.Count; i++)
                {
                    // Adds one property child per configured property, in configuration order.
                    Dependencies.Add(new PropertyDependency(properties[i]));
                }
            }
        }

        /// <summary>
        /// Scope and Instance write through to the shared context, so a singleton instance stored
        /// here is seen by every later node built from the same context.
        /// </summary>
        public Scope Scope
        {
            get
            {
                return _context.Scope;
            }
            set
            {
                _context.Scope = value;
            }
        }

        public object Instance
        {
            get
            {
                return _context.Instance;
            }
            set
            {
                _context.Instance = value;
            }
        }

        public RegistryContext Context
        {
            get
            {
                return _context;
            }
        }

        public ConstructorDependency Constructor
        {
            get
            {
                return _construtor;
            }
            set
            {
                _construtor = value;
            }
        }
    }
}
