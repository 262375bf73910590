/*
 * Carries one touch action with the fingers involved, and a settable Handled flag that recognizers
 * sharing the event can check and set.
 */
using System;
namespace NormeZo.Forms.Extras.Gestures
{
    public class TouchEventArgs : EventArgs
    {
        public TouchAction Action { get; private set; }
        public Touch[] Touches { get; private set; }
        public int Count { get; private set; }
        public bool Handled { get; set; }

        /// <summary>
        /// X, Y and Id come from the first touch and fall back to 0 when there are none.
        /// </summary>
        public double X => this.Count > 0 ? this.Touches[0].X : 0;

        public double Y => this.Count > 0 ? this.Touches[0].Y : 0;

        public int Id => this.Count > 0 ? this.Touches[0].Id : 0;

        public TouchEventArgs(TouchAction action, Touch[] touches)
        {
            Count = touches.Length;
            Action = action;
            Touches = touches;
        }
        
        public bool TryGetTouch(int touchId, out Touch touch)
        {
            // Linear search returning the first touch with the id; on a miss the out value is a
            // zeroed Touch.
            foreach (var t in Touches)
            {
                if (t.Id != touchId)
                    continue;
                
                touch = t;
                return true;
            }
            touch = new Touch();
            return false;
        }

        public override string ToString()
        {
            return $"[TouchEventArgs: Action={Action}, Touches={Touches}, Count={Count}, Handled={Handled}, X={X}, Y={Y}, Id={Id}]";
        }
    }
}
