namespace NormeZo.UIComponents.Views.DynamicViews
{
	public static class DynamicViewExtensions
	{
		public static bool IsWaitingToDisplay (this IDynamicView v)
		{
			return v.State == DynamicViewState.WaitingToDisplay;
		}

		public static bool WillBeDisplayed (this IDynamicView v)
		{
			return v.State == DynamicViewState.WillBeDisplayed;
		}

		public static bool IsDisplaying (this IDynamicView v)
		{
			return v.State == DynamicViewState.Displaying;
		}

		public static bool IsDisplayed (this IDynamicView v)
		{
			return v.State == DynamicViewState.Displayed;
		}

		public static bool IsDismissing (this IDynamicView v)
		{
			return v.State == DynamicViewState.Dismissing;
		}

		public static bool IsDismissed (this IDynamicView v)
		{
			return v.State == DynamicViewState.Dismissed;
		}

		/// <summary>
		/// WaitingToDisplay and Dismissed both count as hidden; WillBeDisplayed and later states do
		/// not, so layout callbacks leave those views alone.
		/// </summary>
		public static bool IsHidden (this IDynamicView v)
		{
			return v.State == DynamicViewState.WaitingToDisplay || v.State == DynamicViewState.Dismissed;
		}
	}
}
