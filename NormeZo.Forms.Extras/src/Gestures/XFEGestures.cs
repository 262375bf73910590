/*
 * Lets views carry custom gesture recognizers through attached properties, a list and a single
 * one, and adds a GestureRecognizerEffect to a View while any recognizer is set, never adding a
 * second one. Setting either property runs a change handler that merges both into one list and
 * adds the effect when it is non-empty or removes it when empty. TouchEnabled is a plain attached
 * value with no handler.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Gestures
{
	public static class XFEGestures
	{
		public class GestureRecognizerEffect : RoutingEffect
        {
            /// <summary>
            /// The effect is resolved by this group-qualified name, so a platform effect must be
            /// exported under the same resolution group and name.
            /// </summary>
            public GestureRecognizerEffect() : base("NormeZo.Forms.Extras.GestureRecognizerEffect")
            {
            }
        }

		public static readonly BindableProperty GestureRecognizersProperty = BindableProperty.CreateAttached("GestureRecognizers", typeof(IList<IXFEGestureRecognizer>), typeof(XFEGestures), null,
		BindingMode.OneWay, null, HandleGestureRecognizersChanged);

		public static IList<IXFEGestureRecognizer> GetGestureRecognizers(BindableObject view)
		{
			return (IList<IXFEGestureRecognizer>)view.GetValue(GestureRecognizersProperty);
		}

		public static void SetGestureRecognizers(BindableObject view, IList<IXFEGestureRecognizer> value)
		{
			view.SetValue(GestureRecognizersProperty, value);
		}

		public static void HandleGestureRecognizersChanged(BindableObject bindable, object oldValue, object newValue)
        {
			// Only a View gets the effect; other bindable objects keep the value with no effect.
			// The handler runs when the property value is replaced, so adding items to an
			// already-set list does not add the effect.
			if (bindable is View view)
			    AddOrRemoveEffect(view);
        }

		public static readonly BindableProperty GestureRecognizerProperty = BindableProperty.CreateAttached("GestureRecognizer", typeof(IXFEGestureRecognizer), typeof(XFEGestures), null,
		BindingMode.OneWay, null, HandleGestureRecognizerChanged);

		public static IXFEGestureRecognizer GetGestureRecognizer(BindableObject view)
		{
            return (IXFEGestureRecognizer)view.GetValue(GestureRecognizerProperty);
		}

		public static void SetGestureRecognizer(BindableObject view, IXFEGestureRecognizer value)
		{
            view.SetValue(GestureRecognizerProperty, value);
		}

		public static void HandleGestureRecognizerChanged(BindableObject bindable, object oldValue, object newValue)
        {
			if (bindable is View view)
			    AddOrRemoveEffect(view);
        }

		public static readonly BindableProperty TouchEnabledProperty = BindableProperty.CreateAttached("TouchEnabled", typeof(object), typeof(XFEGestures), null);

		public static object GetTouchEnabled(BindableObject view)
		{
			return view.GetValue(TouchEnabledProperty);
		}

		public static void SetTouchEnabled(BindableObject view, object value)
		{
			view.SetValue(TouchEnabledProperty, value);
		}

		/// <summary>
		/// Returns a new list, empty rather than null, with the list's recognizers first and the
		/// single one last.
		/// </summary>
		public static IList<IXFEGestureRecognizer> GetAllGestureRecognizers(BindableObject view)
		{
			var recognizers = GetGestureRecognizers(view);
			var recognizer = GetGestureRecognizer(view);
			var list = new List<IXFEGestureRecognizer>();
			if (recognizers != null && recognizers.Any())
			{
				list.AddRange(recognizers);
			}
			if (recognizer != null)
			{
				list.Add(recognizer);
			}
			return list;
		}
		/// <summary>
		/// Each assignment runs its change handler, so the effect is removed once both are cleared.
		/// </summary>
		public static void ClearGestureRecognizers(BindableObject view)
		{
			view.SetValue(GestureRecognizerProperty, null);
			view.SetValue(GestureRecognizersProperty, null);
		}

		static void AddOrRemoveEffect(View view)
		{
			var recognizers = GetAllGestureRecognizers(view);
			if (recognizers.Any())
				TryAddEffect(view);
			else
				TryRemoveEffect(view);
		}

		static void TryAddEffect(View view)
		{
			if (TryGetEffect(view) == null)
				view.Effects.Add(new GestureRecognizerEffect());
		}

		static void TryRemoveEffect(View view)
		{
			var effect = TryGetEffect(view);
			if (effect != null)
				view.Effects.Remove(effect);
		}

		static GestureRecognizerEffect TryGetEffect(View view) =>
			view.Effects.FirstOrDefault(e => e is GestureRecognizerEffect) as GestureRecognizerEffect;
	}
}
