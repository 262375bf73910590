/*
 * Maps an activity type value to its display label: employed and self-employed each get a resource
 * string, and any other value, including input that is not the enum, gives null.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Res;
using NormeZo.Commons.Converters.ItemConverters;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Converters
{
    public class ActivityTypeConverter : IObjectToStringConverter
    {
        /// <summary>
        /// Labels are read from AppResources when each converter instance is created.
        /// </summary>
        readonly IDictionary<MyActivitiesType, string> _activitiesTypeMapping = new Dictionary<MyActivitiesType, string>
        {
            { MyActivitiesType.EMPLOYED, AppResources.EnrichedActualizationMyActivitiesPeriodActivityTypeEmployedLabel },
            { MyActivitiesType.SELFEMPLOYED, AppResources.EnrichedActualizationMyActivitiesPeriodActivityTypeSelfEmployedLabel }
        };

        public string Convert(object value)
        {
            // The type pattern rejects null and other types before the key lookup.
            if (value is MyActivitiesType itemType && _activitiesTypeMapping.ContainsKey(itemType))
                return _activitiesTypeMapping[itemType];
            else
                return null;
        }
    }
}
