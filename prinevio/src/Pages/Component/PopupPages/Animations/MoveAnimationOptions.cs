/*
 * Directions a move animation can take; Left is the default value.
 */
namespace prinevio.Sources.Pages.Component.PopupPages.Animations
{
	public enum MoveAnimationOptions
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
