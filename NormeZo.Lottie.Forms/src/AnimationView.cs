using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace NormeZo.Lottie.Forms
{
    /// <summary>
    /// Shows a Lottie animation, named by its JSON file (<see cref="Animation"/>). Play and Pause
    /// drive the playing state; while playing, Progress runs from 0 to 1 over the animation's
    /// duration divided by Speed, and starts again at 0 when Loop is set.
    /// </summary>
    public class AnimationView : View
    {
        private const string PlaybackAnimationName = nameof(AnimationView) + ".Playback";

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((AnimationView)bindable).OnAnimationChanged());

        public static readonly BindableProperty LoopProperty =
            BindableProperty.Create(nameof(Loop), typeof(bool), typeof(AnimationView), false);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), false,
                propertyChanged: (bindable, oldValue, newValue) => ((AnimationView)bindable).PlayIfAutoPlay());

        public static readonly BindableProperty SpeedProperty =
            BindableProperty.Create(nameof(Speed), typeof(float), typeof(AnimationView), 1f);

        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create(nameof(Progress), typeof(float), typeof(AnimationView), 0f);

        private static readonly BindablePropertyKey IsPlayingPropertyKey =
            BindableProperty.CreateReadOnly(nameof(IsPlaying), typeof(bool), typeof(AnimationView), false);

        public static readonly BindableProperty IsPlayingProperty = IsPlayingPropertyKey.BindableProperty;

        /// <summary>
        /// File name of the animation's JSON (e.g. "anim_waiting_3dots.json").
        /// </summary>
        public string Animation
        {
            get => (string)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        public bool Loop
        {
            get => (bool)GetValue(LoopProperty);
            set => SetValue(LoopProperty, value);
        }

        /// <summary>
        /// Plays the animation as soon as it is set.
        /// </summary>
        public bool AutoPlay
        {
            get => (bool)GetValue(AutoPlayProperty);
            set => SetValue(AutoPlayProperty, value);
        }

        public float Speed
        {
            get => (float)GetValue(SpeedProperty);
            set => SetValue(SpeedProperty, value);
        }

        /// <summary>
        /// Position in the animation, from 0 (first frame) to 1 (last frame).
        /// </summary>
        public float Progress
        {
            get => (float)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public bool IsPlaying
        {
            get => (bool)GetValue(IsPlayingProperty);
            private set => SetValue(IsPlayingPropertyKey, value);
        }

        /// <summary>
        /// Length of the animation at speed 1, read from its JSON ((op - ip) / fr); zero while it is
        /// unknown, and then Progress stays where it is while playing.
        /// </summary>
        public TimeSpan Duration { get; private set; }

        public void Play()
        {
            IsPlaying = true;
            RunFrom(Progress >= 1 ? 0 : Progress);
        }

        public void Pause()
        {
            IsPlaying = false;
            this.AbortAnimation(PlaybackAnimationName);
        }

        private void RunFrom(float start)
        {
            this.AbortAnimation(PlaybackAnimationName);
            if (Duration <= TimeSpan.Zero || Speed <= 0)
            {
                return;
            }

            var length = (uint)Math.Max(1, Duration.TotalMilliseconds * (1 - start) / Speed);
            new Animation(v => Progress = (float)v, start, 1)
                .Commit(this, PlaybackAnimationName, length: length, finished: (v, cancelled) =>
                {
                    if (cancelled || !IsPlaying)
                    {
                        return;
                    }

                    if (Loop)
                    {
                        RunFrom(0);
                    }
                    else
                    {
                        IsPlaying = false;
                    }
                });
        }

        private void OnAnimationChanged()
        {
            Pause();
            Progress = 0;
            Duration = ReadDuration(Animation);
            PlayIfAutoPlay();
        }

        private void PlayIfAutoPlay()
        {
            if (AutoPlay && !string.IsNullOrEmpty(Animation))
            {
                Play();
            }
        }

        /// <summary>
        /// Reads the duration from the animation's JSON when it is embedded in a loaded assembly
        /// (resource name ending with the file name).
        /// </summary>
        private static TimeSpan ReadDuration(string animation)
        {
            if (string.IsNullOrEmpty(animation))
            {
                return TimeSpan.Zero;
            }

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                string resource = assembly.GetManifestResourceNames()
                    .FirstOrDefault(name => name == animation || name.EndsWith("." + animation, StringComparison.Ordinal));
                if (resource == null)
                {
                    continue;
                }

                using (var reader = new StreamReader(assembly.GetManifestResourceStream(resource)))
                {
                    JObject json = JObject.Parse(reader.ReadToEnd());
                    double frameRate = (double?)json["fr"] ?? 0;
                    double frames = ((double?)json["op"] ?? 0) - ((double?)json["ip"] ?? 0);
                    return frameRate > 0 && frames > 0 ? TimeSpan.FromSeconds(frames / frameRate) : TimeSpan.Zero;
                }
            }

            return TimeSpan.Zero;
        }
    }
}
