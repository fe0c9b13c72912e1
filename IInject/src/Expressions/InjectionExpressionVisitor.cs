/*
 * Collects the writable properties named in an expression tree into a list owned by the caller,
 * and drops unary wrappers such as conversions.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using IInject.Registration;

namespace IInject.Expressions
{
	public class InjectionExpressionVisitor : ExpressionVisitor
	{
		private readonly List<InjectPropertyContext> _properties;

		public InjectionExpressionVisitor(List<InjectPropertyContext> properties)
		{
			_properties = properties;
		}

		/// <summary>
		/// Does not visit node.Expression, so for x.A.B only B is recorded.
		/// </summary>
		protected override Expression VisitMember(MemberExpression node)
		{
			var context = new InjectPropertyContext
						  {
							Property = (PropertyInfo) node.Member
						  };

			if (context.Property.CanWrite && false == _properties.Contains(context))
			{
				_properties.Add(context);
			}
			return node;
		}

		protected override Expression VisitUnary(UnaryExpression node)
		{
			var operand = Visit(node.Operand);
			// Hands back the visited operand in place of the unary node, so Convert(x.Age) becomes
			// x.Age.
			return operand == node.Operand
					 ? node
					 : operand;
		}
	}
}
