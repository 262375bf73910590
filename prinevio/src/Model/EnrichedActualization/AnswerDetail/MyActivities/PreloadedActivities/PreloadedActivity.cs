using System;
using System.Linq;

using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;

using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities
{
    /// <summary>
    /// Preloaded activity.
    /// </summary>
    public class PreloadedActivity : FormModelBase, IPreloadedActivity
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is contested.
        /// </summary>
        /// <value><c>true</c> if this instance is contested; otherwise, <c>false</c>.</value>
        public bool IsContested { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is complete.
        /// </summary>
        /// <value><c>true</c> if this instance is complete; otherwise, <c>false</c>.</value>
        public bool IsComplete { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is declaration prior to hiring.
        /// </summary>
        /// <value><c>true</c> if this instance is declaration prior to hiring; otherwise, <c>false</c>.</value>
        public bool? IsDeclarationPriorToHiring { get; set; }

        /// <summary>
        /// Gets or sets the starting date contract.
        /// </summary>
        /// <value>The starting date contract.</value>
        public DateTime StartingDateContract { get; set; }

        /// <summary>
        /// Gets or sets the original activity.
        /// </summary>
        /// <value>The original activity.</value>
        public ActivityPeriod.IActivityPeriodAnswerDetail OriginalActivity { get; set; }

        /// <summary>
        /// Gets or sets the activity.
        /// </summary>
        /// <value>The activity.</value>
        public ActivityPeriod.IActivityPeriodAnswerDetail Activity { get; set; }

        /// <summary>
        /// Creates a new instance of PreloadedActivity.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="originalActivity">Original activity.</param>
        /// <param name="activity">Activity.</param>
        public PreloadedActivity(string id, bool isContested, bool isComplete, bool? isDeclarationPriorToHiring, DateTime startingDateContract, ActivityPeriod.IActivityPeriodAnswerDetail originalActivity, ActivityPeriod.IActivityPeriodAnswerDetail activity)
        {
            Id = id;
            IsContested = isContested;
            IsComplete = isComplete;
            IsDeclarationPriorToHiring = isDeclarationPriorToHiring;
            StartingDateContract = startingDateContract;
            OriginalActivity = originalActivity;
            Activity = activity;
        }

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>The clone.</returns>
        public override object Clone()
        {
            // Only Activity is cloned. OriginalActivity is passed as the same reference, so the
            // clone and the source share it.
            return new PreloadedActivity(
                Id,
                IsContested,
                IsComplete,
                IsDeclarationPriorToHiring,
                StartingDateContract,
                OriginalActivity,
                (ActivityPeriod.IActivityPeriodAnswerDetail) Activity.Clone());
        }

        /// <summary>
        /// Copies the state from the specified form model.
        /// </summary>
        /// <param name="e">Form model to copy.</param>
        public override void CopyFrom(IFormModel e)
        {
            // The copy is made in place into the existing OriginalActivity and Activity objects,
            // so both must be non-null on this instance. Any other IFormModel copies only the base
            // state.
            base.CopyFrom(e);
            var preloadedActivity = e as IPreloadedActivity;
            if (preloadedActivity != null)
            {
                Id = preloadedActivity.Id;
                IsContested = preloadedActivity.IsContested;
                IsComplete = preloadedActivity.IsComplete;
                IsDeclarationPriorToHiring = preloadedActivity.IsDeclarationPriorToHiring;
                StartingDateContract = preloadedActivity.StartingDateContract;
                // This copies into the existing object rather than reassigning it, so a clone that
                // shares this OriginalActivity sees the change too.
                OriginalActivity.CopyFrom(preloadedActivity.OriginalActivity);
                Activity.CopyFrom(preloadedActivity.Activity);
                // The IsModified notification is raised by hand, because changing the properties
                // above does not raise it.
                OnPropertyChanged("IsModified");
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="PreloadedActivity"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="PreloadedActivity"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="PreloadedActivity"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A subclass instance is accepted by "as", so equality with a derived type is decided
            // only by these fields.
            var other = obj as PreloadedActivity;

            if (other != null)
            {
                return other.Id == Id
                        && other.IsContested == IsContested
                        && other.IsComplete == IsComplete
                        && other.IsDeclarationPriorToHiring == IsDeclarationPriorToHiring
                        && other.StartingDateContract == StartingDateContract
                        && other.OriginalActivity.Equals(OriginalActivity)
                        && other.Activity.Equals(Activity);
            }

            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // The hash uses the same fields as Equals, so instances that are equal produce equal
            // hashes.
            return this.GetGoodHashCode(Id, IsContested, IsComplete, IsDeclarationPriorToHiring, StartingDateContract, OriginalActivity, Activity);
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public override void Validate()
        {
        }
    }
}
