// Stand-in for SQLite.Net-PCL: TableQuery, handing on to sqlite-net-pcl's. SQLite.Net-PCL turned
// every StartsWith into SQL's LIKE, so a column may be its argument (a postal code that starts
// with a department's code); sqlite-net does that only for a case-insensitive StartsWith, which
// the query is given here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SQLite.Net
{
	public class TableQuery<T> : IEnumerable<T> where T : new()
	{
		private static readonly System.Reflection.MethodInfo StartsWithComparison =
			typeof(string).GetMethod(nameof(string.StartsWith), new[] { typeof(string), typeof(StringComparison) });

		private readonly SQLite.TableQuery<T> _query;

		internal TableQuery(SQLite.TableQuery<T> query)
		{
			_query = query;
		}

		public TableQuery<T> Where(Expression<Func<T, bool>> predicate)
		{
			return new TableQuery<T>(_query.Where((Expression<Func<T, bool>>)new StartsWithAsLike().Visit(predicate)));
		}

		public TableQuery<T> OrderBy<TValue>(Expression<Func<T, TValue>> orderExpr)
		{
			return new TableQuery<T>(_query.OrderBy(orderExpr));
		}

		public T FirstOrDefault()
		{
			return _query.FirstOrDefault();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _query.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private class StartsWithAsLike : ExpressionVisitor
		{
			protected override Expression VisitMethodCall(MethodCallExpression node)
			{
				if (node.Method.DeclaringType == typeof(string) && node.Method.Name == nameof(string.StartsWith) && node.Arguments.Count == 1)
				{
					return Expression.Call(Visit(node.Object), StartsWithComparison, Visit(node.Arguments[0]), Expression.Constant(StringComparison.OrdinalIgnoreCase));
				}
				return base.VisitMethodCall(node);
			}
		}
	}
}
