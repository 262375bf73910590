/*
 * Generic base shared by the training, sick-and-birth and disability-and-retirement statements.
 * TStatement is self-referencing, so IClonable<TStatement> yields the concrete statement
 * interface. TAnswerDetail must derive from SpecialSituationAnswerDetail and fills both type
 * arguments of IEnrichedActualizationStatement. Preloaded situations sit in a settable
 * ObservableList.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
    public interface ISpecialSituationsStatement<TStatement, TAnswerDetail> : IEnrichedActualizationStatement<TAnswerDetail, TAnswerDetail>, IClonable<TStatement>
        where TStatement : ISpecialSituationsStatement<TStatement, TAnswerDetail>
        where TAnswerDetail : SpecialSituationAnswerDetail
    {
        bool HasData();

        int GetCountSpecialSituations();
        int GetCountPreloaded();
        int GetCountPreloadedContested();
        int GetCountPreloadedNotContested();

        ObservableList<IPreloadedSpecialSituation> PreloadedSpecialSituations { get; set; }
    }
}
