/*
 * Recognizes a tap made with a set number of fingers, repeated a set number of times, and raises
 * Tapped when the last tap ends. A sequence starts on a Down; each Up that stays within the
 * distance limit, the time limit and the finger count adds one tap, and any failure or Cancel sets
 * recognizing to false so the next Down starts over. The nested TouchSet holds each finger's first
 * position so movement is measured from where it landed.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Gestures
{
    public class TapGestureRecognizer : BindableObject, IXFEGestureRecognizer
    {
        /// <summary>
        /// Number of distinct finger ids that must be seen from Down through Up; default 1.
        /// </summary>
        public static readonly BindableProperty NumberOfTouchesProperty =
            BindableProperty.Create(nameof(NumberOfTouches), typeof(int), typeof(TapGestureRecognizer), 1);

        public int NumberOfTouches
        {
            get { return (int)GetValue(NumberOfTouchesProperty); }
            set { SetValue(NumberOfTouchesProperty, value); }
        }

        /// <summary>
        /// Taps needed before Tapped fires; default 1.
        /// </summary>
        public static readonly BindableProperty NumberOfTapProperty =
            BindableProperty.Create(nameof(NumberOfTap), typeof(int), typeof(TapGestureRecognizer), 1);

        public int NumberOfTap
        {
            get { return (int)GetValue(NumberOfTapProperty); }
            set { SetValue(NumberOfTapProperty, value); }
        }

        public static readonly BindableProperty GestureMillisTimeoutProperty =
            BindableProperty.Create(nameof(GestureMilliSecondsTimeout), typeof(int), typeof(TapGestureRecognizer), 1000);

        /// <summary>
        /// This defines the maximum time between the touch and the tap
        /// gesture. Meaning that the User may release his finger only
        /// within this millisecond timeframe to trigger the Tapped event.
        /// 
        /// default = 1000ms
        /// </summary>
        public int GestureMilliSecondsTimeout
        {
            get { return (int)GetValue(GestureMillisTimeoutProperty); }
            set { SetValue(GestureMillisTimeoutProperty, value); }
        }

        public static readonly BindableProperty GestureMaxDistanceProperty =
            BindableProperty.Create(nameof(GestureMaxDistance), typeof(int), typeof(TapGestureRecognizer), 2,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var recognizer = (TapGestureRecognizer)bindable;
                    recognizer._touches.MaxDistance = (int)newValue;
                });

        /// <summary>
        /// This defines the distance the finger may have
        /// moved to still trigger the Tapped gesture.
        /// </summary>
        public int GestureMaxDistance
        {
            get { return (int)GetValue(GestureMaxDistanceProperty); }
            set { SetValue(GestureMaxDistanceProperty, value); }
        }

        public event EventHandler Tapped = (sender, e) => { };

        TouchSet _touches = new TouchSet();

        public TapGestureRecognizer()
        {
            // propertyChanged does not run for the default value, so the constructor copies it
            // into the TouchSet.
            _touches.MaxDistance = GestureMaxDistance;
        }

        /// <summary>
        /// Resets for a new sequence: counter to zero, timer restarted, positions forgotten.
        /// </summary>
        void Initialize()
        {
            _lastInteractionTime = DateTime.UtcNow;
            recognizing = true;
            _currentTapCounter = 0;
            _touches.Clear();
        }

        /// <summary>
        /// _lastInteractionTime is set only at a sequence start and after each counted tap, so the
        /// limit covers the time from there to this call.
        /// </summary>
        bool Timeouted()
        {
            var now = DateTime.UtcNow;
            return (now - _lastInteractionTime).TotalMilliseconds > GestureMilliSecondsTimeout;
        }

        bool recognizing;
        DateTime _lastInteractionTime;
        int _currentTapCounter;
        
        public void HandleTouchEvent(object sender, TouchEventArgs args)
        {
			switch (args.Action)
            {
                case TouchAction.Down:
                    // A Down continues the current sequence only if it is still recognizing and
                    // within the time limit; with NumberOfTap 2, Down, Up, then a Down 500 ms
                    // later keeps the count at 1.
                    if (!recognizing || Timeouted())
                        Initialize();
                    // Positions are cleared on every Down so each tap is measured from its own
                    // touch-down.
                    _touches.Clear();
                    _touches.AddAll(args.Touches);
                    break;
                case TouchAction.Move:
                    if (recognizing)
                    {
                        // One finger moving beyond the limit fails the whole sequence; fingers
                        // joining mid-gesture are recorded.
                        if (_touches.Moved(args.Touches))
                            recognizing = false;
                        _touches.AddAll(args.Touches);
                    }
                    break;
                case TouchAction.Up:
                    if (!recognizing)
                        break;
                   
                    if (Timeouted())
                    {
                        recognizing = false;
                        break;
                    }
                    if (_touches.Moved(args.Touches))
                    {
                        recognizing = false;
                        break;
                    }
                   
                    _touches.AddAll(args.Touches);
                    // Count includes every distinct id added since the Down, so a stray extra
                    // finger also fails the sequence.
                    if (_touches.Count != NumberOfTouches)
                    {
                        recognizing = false;
                        break;
                    }

                    _currentTapCounter++;
                    // After firing, recognizing goes false so the next Down starts a fresh
                    // sequence.
                    if (_currentTapCounter == NumberOfTap)
                    {
                        Tapped(sender, args);
                        recognizing = false;
                    }

                    // Restarts the time limit for the next tap in a multi-tap sequence.
                    _lastInteractionTime = DateTime.UtcNow;
                    break;
                case TouchAction.Cancel:
                    recognizing = false;
                    break;
            }
        }

        class TouchSet
        {
            public int MaxDistance { get; set; }

            public void AddAll(Touch[] touches)
            {
                // Only the first position of each id is kept, so Moved compares against where that
                // finger came down.
                foreach (var touch in touches)
                {
                    if (!_touches.ContainsKey(touch.Id))
                        _touches.Add(touch.Id, touch);
                }
            }

            public void Clear()
            {
                _touches.Clear();
            }

            /// <summary>
            /// Compares squared distances to avoid a square root: with MaxDistance 2, a shift of
            /// (1,2) gives 5 &gt; 4, so it counts as moved; ids not in the set never count as
            /// moved.
            /// </summary>
            public bool Moved(Touch touch)
            {
                if (_touches.TryGetValue(touch.Id, out var oldTouch))
                {
                    var diffX = touch.X - oldTouch.X;
                    var diffY = touch.Y - oldTouch.Y;
                    var max = MaxDistance;
                    return diffX * diffX + diffY * diffY > max * max;
                }

                return false;
            }

            public bool Moved(Touch[] touches)
            {
                foreach (var touch in touches)
                {
                    if (Moved(touch))
                        return true;
                }
                return false;
            }
            public int Count => _touches.Count;

            Dictionary<int, Touch> _touches = new Dictionary<int, Touch>();
        }
    }
}
