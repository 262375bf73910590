/*
 * Immutable event data for one touch: its action, X and Y coordinates, and pressure, all set once
 * in the constructor.
 */
using System;

namespace NormeZo.UIComponents.Views.DynamicViews
{
	public sealed class TouchEventArgs : EventArgs
	{
		public readonly TouchAction Action;
		public readonly float X;
		public readonly float Y;
		public readonly float Pressure;

		public TouchEventArgs(TouchAction action, float x, float y, float pressure)
		{
			Action = action;
			X = x;
			Y = y;
			Pressure = pressure;
		}
	}
}
