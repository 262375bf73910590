/*
 * Event payload that carries the dynamic view the event concerns.
 */
using System;

namespace NormeZo.UIComponents.Views.DynamicViews
{
	public class DynamicViewEventArgs : EventArgs
	{
		public readonly IDynamicView View;

		public DynamicViewEventArgs (IDynamicView view)
		{
			View = view;
		}
	}
}
