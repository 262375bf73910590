/*
 * Builds one typed referential attribute from an attribute DTO. The DTO's raw type is first mapped
 * to an AttributeType. A switch then picks the concrete attribute class and copies only the DTO
 * fields that class uses; checkbox choices go through the injected choice assembler. The
 * multiple-attribute flag and the add-button label come from the caller, not the DTO, and every
 * recognised type receives them.
 */
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
    using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
    using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
    using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;

    public class ReferentialAttributeAssembler : IReferentialAttributeAssembler
    {
        private readonly IReferentialAttributeChoiceAssembler _attributeChoiceAssembler;

        public ReferentialAttributeAssembler(IReferentialAttributeChoiceAssembler attributeChoiceAssembler)
        {
            _attributeChoiceAssembler = attributeChoiceAssembler;            
        }

        /// <summary>
        /// Returns null for a null DTO and also for any type the switch does not list, so a caller
        /// can get null for a non-null DTO.
        /// </summary>
        public IReferentialAttribute To(MyJobSearchAttributeDto source, bool canHaveMultipleAttributes, string addButtonLabel)
        {
            if (source == null)
            {
                return null;
            }

            // The raw DTO type is translated once before the switch; whatever this mapping yields
            // decides the branch, and a value matching no case falls to default.
            AttributeType attributeType = AssemblerUtils.ToMyJobSearchAttributeType(source.Type);

            IReferentialAttribute attribute;

            switch (attributeType)
            {
                // Only the checkbox type carries choices; the choice list is converted in one call
                // with the second argument fixed at true.
                case AttributeType.CHECKBOX:
                    attribute = new CheckboxReferentialAttribute(attributeType)
                    {
                        Choices = _attributeChoiceAssembler.To(source.Choices, true),
                        CanHaveMultipleAttributes = canHaveMultipleAttributes,
                        AddButtonLabel = addButtonLabel
                    };
                    break;

                // Two label and placeholder pairs are copied, one pair for each of the two text
                // fields.
                case AttributeType.DOUBLE_TEXT:
                    attribute = new DoubleTextReferentialAttribute(attributeType)
                    {
                        Label1 = source.Label1,
                        Placeholder1 = source.Placeholder1,
                        Label2 = source.Label2,
                        Placeholder2 = source.Placeholder2,
                        CanHaveMultipleAttributes = canHaveMultipleAttributes,
                        AddButtonLabel = addButtonLabel
                    };
                    break;

                case AttributeType.NUMBER:
                    attribute = new NumberReferentialAttribute(attributeType)
                    {
                        Label = source.Label,
                        CanHaveMultipleAttributes = canHaveMultipleAttributes,
                        AddButtonLabel = addButtonLabel
                    };
                    break;

                // A period attribute copies no label or placeholder from the DTO, only whether the
                // period is required.
                case AttributeType.PERIOD:
                    attribute = new PeriodReferentialAttribute(attributeType)
                    {
                        CanHaveMultipleAttributes = canHaveMultipleAttributes,
                        AddButtonLabel = addButtonLabel,
                        IsPeriodRequired = source.IsPeriodRequired
                    };
                    break;

                case AttributeType.TEXT:
                    attribute = new TextReferentialAttribute(attributeType)
                    {
                        Label = source.Label,
                        Placeholder = source.Placeholder,
                        CanHaveMultipleAttributes = canHaveMultipleAttributes,
                        AddButtonLabel = addButtonLabel
                    };
                    break;

                // Combines the label and placeholder copied for TEXT with the period-required flag
                // copied for PERIOD.
                case AttributeType.TEXT_PERIOD:
                    attribute = new TextPeriodReferentialAttribute(attributeType)
                    {
                        Label = source.Label,
                        Placeholder = source.Placeholder,
                        CanHaveMultipleAttributes = canHaveMultipleAttributes,
                        AddButtonLabel = addButtonLabel,
                        IsPeriodRequired = source.IsPeriodRequired
                    };
                    break;

                // Any type outside these six cases produces no attribute.
                default:
                    return null;
            }

            return attribute;
        }
    }
}
