/*
 * Records the ordered page types of a navigation stack: the first is the root, the last is the
 * target, and those in between form the inner stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SeldeTo.Core.Managers.ApplicationStart.LaunchActions {
		public class PageStack {

				private readonly List<Type> _stack;

				public PageStack() {
						_stack = new List<Type>();
				}

				public IEnumerable<Type> Stack => _stack;

				public Type Root => Stack?.First();

				public IEnumerable<Type> InnerStack => Stack?.Where((type, index) => index > 0 && index < _stack.Count - 1);

				public Type Target => Stack?.Last();
				 
				public void Add(Type pageType) {
						_stack.Add(pageType);
				}
		}
}
