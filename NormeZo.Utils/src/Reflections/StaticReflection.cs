/*
 * Returns the name of the member or method a lambda refers to; for example, x => x.Name gives
 * "Name". Each public overload rejects a null expression and passes the lambda body to a private
 * dispatcher, which reads the name from a member access or a method call and unwraps a unary node
 * first. A Func<T, object> lambda over a value-type member gets wrapped in such a conversion node.
 */
using System;
using System.Linq.Expressions;

namespace NormeZo.Utils.Reflections
{
	public static class StaticReflection
	{
		public static string GetMemberName<T>(this T instance, Expression<Func<T, object>> expression)
		{
			return GetMemberName(expression);
		}

		public static string GetMemberName<T>(Expression<Func<T, object>> expression)
		{
			if (expression == null)
			{
				throw new ArgumentException("The expression cannot be null.");
			}

			return GetMemberName(expression.Body);
		}

		public static string GetMemberName<T>(this T instance, Expression<Action<T>> expression)
		{
			return GetMemberName(expression);
		}

		public static string GetMemberName<T>(Expression<Action<T>> expression)
		{
			if (expression == null)
			{
				throw new ArgumentException("The expression cannot be null.");
			}

			return GetMemberName(expression.Body);
		}

		static string GetMemberName(Expression expression)
		{
			if (expression == null)
			{
				throw new ArgumentException("The expression cannot be null.");
			}

			if (expression is MemberExpression memberExpression)
			{
				return memberExpression.Member.Name;
			}

			if (expression is MethodCallExpression methodCallExpression)
			{
				return methodCallExpression.Method.Name;
			}

			if (expression is UnaryExpression unaryExpression)
			{
				return GetMemberName(unaryExpression);
			}

			throw new ArgumentException("Invalid expression");
		}

		static string GetMemberName(UnaryExpression unaryExpression)
		{
			if (unaryExpression.Operand is MethodCallExpression methodExpression)
			{
				return methodExpression.Method.Name;
			}

			// Any operand other than a method call or member access makes this cast throw
			// InvalidCastException.
			return ((MemberExpression)unaryExpression.Operand).Member.Name;
		}
	}
}
