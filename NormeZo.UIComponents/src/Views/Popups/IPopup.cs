/*
 * A popup's view, its accessibility focus view, its result task and its Android back-button rule,
 * plus Displayed and Dismissed calls. Popups compare with IEquatable.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Popups
{
	public interface IPopup : IEquatable<IPopup>
	{
        VisualElement View { get; }

        VisualElement AccessibleFocusView { get; }


        Task<object> ResultTask { get; }

        bool CanBeDismissedWithAndroidBackButton { get; }

		void Dismissed();

        void Displayed();
	}
}
