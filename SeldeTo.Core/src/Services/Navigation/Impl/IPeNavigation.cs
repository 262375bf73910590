/*
 * Wraps a Forms INavigation handed in through InitializeWithForms.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Navigation.Impl
{
	public interface IPeNavigation : INavigation
	{
		void InitializeWithForms(INavigation navigation);
	}
}
