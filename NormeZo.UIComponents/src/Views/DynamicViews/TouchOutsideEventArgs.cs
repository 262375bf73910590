/*
 * Immutable event data naming the dynamic view touched outside of and the touch action.
 */
using System;

namespace NormeZo.UIComponents.Views.DynamicViews
{
	public sealed class TouchOutsideEventArgs : EventArgs
	{
		public readonly IDynamicView View;
		public readonly TouchAction Action;

		public TouchOutsideEventArgs(IDynamicView view, TouchAction action)
		{
			View = view;
			Action = action;
		}
	}
}
