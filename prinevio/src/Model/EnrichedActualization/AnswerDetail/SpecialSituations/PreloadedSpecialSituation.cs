/*
 * Wraps a special situation answer together with the identifier it was loaded under, a contested
 * flag and extra saved data. IsPreloaded is derived once from the identifier: a null or empty Id
 * means the situation was not preloaded.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.Form.Fields;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations
{
    public class PreloadedSpecialSituation : IPreloadedSpecialSituation
    {
        public string Id { get; }
        public bool IsPreloaded { get; }
        public bool IsContested { get; set; }
        public ISpecialSituationAnswerDetail SpecialSituation { get; }
        public Dictionary<string, object> SavedData { get; }

        public PreloadedSpecialSituation(string id, bool isContested, ISpecialSituationAnswerDetail specialSituationAnswerDetail, Dictionary<string, object> savedData = null)
        {
            Id = id;
            IsPreloaded = !string.IsNullOrEmpty(id);
            IsContested = isContested;
            SpecialSituation = specialSituationAnswerDetail;
            // A null argument gives an empty dictionary, so SavedData is never null.
            SavedData = savedData ?? new Dictionary<string, object>();
        }

        public object Clone()
        {
            // The answer detail is cloned, but the same SavedData dictionary instance is passed
            // on, so the clone and its source share it.
            return new PreloadedSpecialSituation(Id, IsContested, (ISpecialSituationAnswerDetail) SpecialSituation.Clone(), SavedData);
        }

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

            // SavedData is compared with Dictionary.Equals, which is reference equality. Two
            // instances with separate but equal dictionaries are therefore not equal, while a
            // clone and its source are, since they share one dictionary.
            return obj is PreloadedSpecialSituation model && 
                   model.Id == Id && 
                   model.IsPreloaded == IsPreloaded && 
                   model.IsContested == IsContested &&  
                   model.SpecialSituation.Equals(SpecialSituation) &&
                   model.SavedData.Equals(SavedData);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Id, IsPreloaded, IsContested, SpecialSituation, SavedData);
        }
    }
}
