/*
 * Maps each of three features to its FeatureInfo, which holds a French display label and a flag
 * set to true for all three.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using prinevio.Sources.Model.Features;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Constants
{
    public static class FeatureConstants
    {
        /// <summary>
        /// The read-only wrapper blocks changes through this map, and its indexer throws for any
        /// feature not listed.
        /// </summary>
        public static readonly ReadOnlyDictionary<IFeature, FeatureInfo> FEATURE_INFO_MAP =
            new ReadOnlyDictionary<IFeature, FeatureInfo>(new Dictionary<IFeature, FeatureInfo>
            {
                {Features.STATUS_UPDATE, new FeatureInfo("Actualisation", true)},
                {Features.STATUS_CHANGE, new FeatureInfo("Changement de situation", true)},
                {Features.UPLOAD, new FeatureInfo("Envoi de justificatif", true)}
            });

    }
}
