/*
 * Trampoline activity that copies the incoming intent's extras, categories, data and flags onto a
 * new intent for MainActivity. It starts that activity and finishes itself, both when first
 * created and when a new intent arrives.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;

namespace prinevio.Droid.Sources.Activities
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack once it has launched MainActivity.
    /// </summary>
    [Activity(NoHistory = true, Name = "seldeto.prinevio.droid.activities.SplashActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Resources.GetBoolean(Resource.Boolean.isTablet))
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
            
            Init(Intent);
        }
        
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            
            Init(intent);
        }

        private void Init(Intent intent)
        {
            var mainActivityIntent = new Intent(this, typeof(MainActivity));
            
            if (intent.Extras != null)
            {
                mainActivityIntent.PutExtras(intent.Extras);
            }

            if (intent.Categories != null)
            {
                foreach (var intentCategory in intent.Categories)
                {
                    mainActivityIntent.AddCategory(intentCategory);
                }
            }

            mainActivityIntent.SetData(intent.Data);
            // The incoming flags replace any flags already set on the new intent.
            mainActivityIntent.SetFlags(intent.Flags);
            
            StartActivity(mainActivityIntent); 
            
            // Finishing right after the start means this activity never stays on screen.
            Finish();
        }
        
        /// <summary>
        /// The empty override ignores the back button while this activity is active.
        /// </summary>
        public override void OnBackPressed()
        {
        }
    }
}
