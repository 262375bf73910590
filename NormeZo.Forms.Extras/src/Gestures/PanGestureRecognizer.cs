/*
 * Turns raw touch events into a pan that follows one finger, the first one pressed, and reports
 * start, update, complete and cancel through PanUpdated. HandleTouchEvent routes each action to a
 * step: StartPan records the tracked touch id and origin, UpdatePan derives delta, running total
 * and speed from the previous sample, and CompletePan or CancelPan clear the id so a later Down
 * can begin a new pan. The last computed values stay in fields so the closing events repeat them.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Gestures
{
    public class PanGestureRecognizer : BindableObject, IXFEGestureRecognizer
    {
        /// <summary>
        /// Null while no pan is running; a non-null value is what stops a second finger's Down from
        /// restarting the pan.
        /// </summary>
        int? _initialTouchId;
        Point _initialPosition;
        Point _lastPosition;
        Point _lastTotal;
        Point _lastDelta;
        Point _lastSpeed;
        DateTime _lastTime;

        public event EventHandler<PanEventArgs> PanUpdated = (s, e) => { };

        public void HandleTouchEvent(object sender, TouchEventArgs args)
        {
            switch (args.Action)
            {
                case TouchAction.Down:
                    if (_initialTouchId == null)
                        StartPan(sender, args);
                    break;
                case TouchAction.Move:
                    Touch touch;
                    // Moves and Ups that do not include the tracked finger are ignored.
                    if (_initialTouchId != null && args.TryGetTouch(_initialTouchId.Value, out touch))
                        UpdatePan(sender, args, touch);
                    break;
                case TouchAction.Up:
                    if (_initialTouchId != null && args.TryGetTouch(_initialTouchId.Value, out touch))
                        CompletePan(sender, args, touch);
                    break;
                // Cancel is handled even with no pan in progress, and carries whatever values the
                // last pan left behind.
                case TouchAction.Cancel:
                    CancelPan(sender, args);
                    break;
            }
        }

        void StartPan(object sender, TouchEventArgs args)
        {
            Touch touch;
            // args.Id is the first touch in the event, or 0 when there are none, so a Down with no
            // touches starts nothing.
            if (!args.TryGetTouch(args.Id, out touch))
                return;
            
            _initialTouchId = touch.Id;
            _initialPosition = new Point(touch.X, touch.Y);
            _lastPosition = _initialPosition;
            _lastDelta = new Point();
            _lastTotal = new Point();
            _lastSpeed = new Point();
            _lastTime = DateTime.UtcNow;

            PanUpdated(sender, new PanEventArgs(PanAction.Start, _lastDelta, _lastTotal, _lastSpeed));
        }

        void UpdatePan(object sender, TouchEventArgs args, Touch touch)
        {
            var position = new Point(touch.X, touch.Y);
            var now = DateTime.UtcNow;
            var moveMillis = now - _lastTime;
            // Speed is absolute distance per millisecond since the last sample: moving from
            // (10,20) to (16,12) in 4 ms gives (1.5, 2), while the delta keeps its sign as (6,-8).
            var speedX = Math.Abs(position.X - _lastPosition.X) / moveMillis.TotalMilliseconds;
            var speedY = Math.Abs(position.Y - _lastPosition.Y) / moveMillis.TotalMilliseconds;

            _lastSpeed = new Point(speedX, speedY);
            _lastDelta = position - (Size)_lastPosition;
            // Total is measured from the pan's origin, delta only from the previous sample.
            _lastTotal = position - (Size)_initialPosition;
            _lastPosition = position;
            _lastTime = now;

            PanUpdated(sender, new PanEventArgs(PanAction.Update, _lastDelta, _lastTotal, _lastSpeed));
        }

        void CompletePan(object sender, TouchEventArgs args, Touch touch)
        {
            // Complete repeats the values of the last Update rather than the Up position.
            _initialTouchId = null;

            PanUpdated(sender, new PanEventArgs(PanAction.Complete, _lastDelta, _lastTotal, _lastSpeed));
        }

        void CancelPan(object sender, TouchEventArgs args)
        {
            _initialTouchId = null;

            PanUpdated(sender, new PanEventArgs(PanAction.Cancel, _lastDelta, _lastTotal, _lastSpeed));
        }
    }

    public class PanEventArgs
    {
        readonly Point _total;
        readonly Point _delta;
        readonly Point _speed;

        public double TotalX => _total.X;
        public double TotalY => _total.Y;

        public double DeltaX => _delta.X;
        public double DeltaY => _delta.Y;

        public double SpeedX => _speed.X;
        public double SpeedY => _speed.Y;

        /// <summary>
        /// Magnitude of the speed vector; the (1.5, 2) example gives 2.5.
        /// </summary>
        public double Speed => _speed.Distance(new Point());

        public PanAction Action { get; private set; }

        public PanEventArgs(PanAction action, Point delta, Point total, Point speed)
        {
            _delta = delta;
            _total = total;
            _speed = speed;
            Action = action;
        }

        public override string ToString()
        {
            return $"[PanEventArgs: Action={Action}, TotalX={TotalX}, TotalY={TotalY}, DeltaX={DeltaX}, DeltaY={DeltaY}, SpeedX={SpeedX}, SpeedY={SpeedY}, Speed={Speed}]";
        }
    }
}
