/*
 * Routes attribute conversion to a per-type converter in both directions. From looks up the
 * model's AttributeType directly, while To first maps the DTO's Type through AssemblerUtils and
 * then looks it up. Null input gives null, and a type with no table entry is logged as an error
 * and also gives null, so callers must handle null either way.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using NormeZo.LoggerFacade;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    public class JobSearchAttributeAssembler :  AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
    {
        private static readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<JobSearchAttributeAssembler>();

        /// <summary>
        /// One converter instance per attribute type, built with each dispatcher instance. A new
        /// attribute type needs an entry here, or both directions return null for it. Dictionary
        /// keys are unique, so a duplicate entry would throw when the table is built.
        /// </summary>
        private readonly Dictionary<AttributeType, IJobSearchAttributeAssembler> _assemblers = new Dictionary<AttributeType, IJobSearchAttributeAssembler>()
        {
            {AttributeType.CHECKBOX, new CheckboxAttributeAssembler()},
            {AttributeType.DOUBLE_TEXT, new DoubleTextAttributeAssembler()},
            {AttributeType.NUMBER, new NumberAttributeAssembler()},
            {AttributeType.PERIOD, new PeriodAttributeAssembler()},
            {AttributeType.PRELOADED_NUMBER, new PreloadedNumberAttributeAssembler()},
            {AttributeType.TEXT, new TextAttributeAssembler()},
            {AttributeType.TEXT_PERIOD, new TextAndPeriodAttributeAssembler()},
            {AttributeType.HIDDEN_PRELOADED, new HiddenPreloadedAttributeAssembler()},
        };

        public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
        {
            if(source == null)
            {
                return null;
            }

            if (_assemblers.ContainsKey(source.Type)) 
            {
                // The chosen converter can itself return null if the object's class does not match
                // its type key.
                return _assemblers[source.Type].From(source);
            }

            Logger.Error("Unmanaged attribute model type: {0}", source.Type);
            return null;
        }

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
        {
            if(source == null)
            {
                return null;
            }

            AttributeType attributeType = AssemblerUtils.ToMyJobSearchAttributeType(source.Type);
            if (_assemblers.ContainsKey(attributeType)) 
            {
                return _assemblers[attributeType].To(source);
            }

            Logger.Error("Unrecognized attribute dto type: {0}", source.Type);
            return null;
        }
    }
}
