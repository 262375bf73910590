/*
 * Wraps a Forms INavigation for a multipage, configured with the multipage Type and a list of
 * child Types.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Navigation.Impl
{
	public interface IPeMultiNavigation : INavigation
	{
		void InitializeWithForms(INavigation navigation);
		void Configure(Type multiPageType, List<Type> childType);
	}
}
