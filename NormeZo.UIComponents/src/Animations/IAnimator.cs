/*
 * Contract for an animation on a VisualElement: an awaitable Animate, Cancel, started and canceled
 * flags, and settable start and completion callbacks that take the element.
 */
using Xamarin.Forms;
using System;
using System.Threading.Tasks;

namespace NormeZo.UIComponents.Animations
{
    public interface IAnimator
    {
        Task Animate(VisualElement view);

        bool IsCanceled { get; }

        bool IsStarted { get; }

        void Cancel();

        Action<VisualElement> OnStartDelegate { get; set; }

        Action<VisualElement> OnCompleteDelegate { get; set; }
    }
}
