/*
 * Job search answer node identified by Code and DomainCode. It carries a settable attribute list
 * and nested Details, so answers can nest. It is equatable and clonable, can also copy in place
 * through CopyFrom, and shares the four count methods of IAnswerDetailAttribute.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch
{
    public interface IJobSearchAnswerDetail : IEquatable<IJobSearchAnswerDetail>, IClonable<IJobSearchAnswerDetail>
    {
        string Code { get; }

        string DomainCode { get; }

        List<IAnswerDetailAttribute> Attributes { get; set; }

        JobSearchAnswerDetailDictionary Details { get; }

        bool IsPreloaded { get; }

        bool IsContested { get; set; }

        void CopyFrom(IJobSearchAnswerDetail answerDetail);

        int GetCountCompleted();

        int GetCountUserFilled();

        int GetCountPreloaded();

        int GetCountPreloadedContested();

        /// <summary>
        /// EqualsAttributes compares against a bare attribute list, separately from the IEquatable
        /// Equals.
        /// </summary>
        bool EqualsAttributes(List<IAnswerDetailAttribute> otherAttributes);

        IJobSearchAnswerDetail GetDetailByCode(string code);

        bool HasAttributes();

        bool HasDetails();
    }
}
