/*
 * Holds the shared popup styles and applies them to each new plain or retry popup view it builds.
 */
using SeldeTo.Core.Services.FormsPopup.PopupView;
using NormeZo.UIComponents.Views.Popups.Styles;
using Xamarin.Forms;
using SeldeTo.Core.Services.Utils;


namespace SeldeTo.Core.Services.FormsPopup.Configuration
{
	public class FormsPopupConfiguration : IFormsPopupConfiguration
	{
		/// <summary>
		/// Defaults are fetched once per configuration instance. Reassign these before building,
		/// because each view receives the styles only when it is built.
		/// </summary>
		public Style PopupStyle { get; set; } = DefaultPopupStyles.GetDefaultPopupStyle();
		public Style PopupButtonStyle { get; set; } = DefaultPopupStyles.GetDefaultPopupButtonStyle();
		public Style PopupSeparatorStyle { get; set; } = DefaultPopupStyles.GetDefaultPopupSeparatorStyle();

		public OtherPopupActionButton OtherPopupActionButton { get; set; }

		public IFormsPopupView BuildFormsPopupView()
		{
			// Each call returns a new view, so popups never share control state.
			return new FormsPopupView()
			{
				PopupStyle = PopupStyle,
				PopupButtonStyle = PopupButtonStyle,
				PopupSeparatorStyle = PopupSeparatorStyle
			};
		}

		public IRetryFormsPopupView BuildRetryFormsPopupView()
		{
			return new RetryFormsPopupView()
			{
				PopupStyle = PopupStyle,
				PopupButtonStyle = PopupButtonStyle,
				PopupSeparatorStyle = PopupSeparatorStyle
			};
		}
	}
}
