/*
 * Maps job-search category codes to a hex color and an icon name, and maps attribute types to page
 * keys through three lookup tables. It also decides when the other-actions page is shown and when
 * an attribute still needs an answer. The category switches and the mapper tables are independent:
 * the page-key methods read only the tables, and nothing in the class holds state beyond those
 * readonly tables.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils
{
    public static class MyJobSearchUtils
    {
        /// <summary>
        /// The list table is the only one with an entry for every type listed here, including
        /// CHECKBOX, NUMBER and UNKNOWN. UNKNOWN maps to a default list page.
        /// </summary>
        public static readonly Mapper<AttributeType, string> ATTRIBUTE_LIST_PAGE_KEY_MAPPER = new Mapper<AttributeType, string>
        {
            { AttributeType.CHECKBOX, "DacMyJobSearchAttributesCheckboxPage" },
            { AttributeType.DOUBLE_TEXT, "DacMyJobSearchAttributesDoubleTextPage" },
            { AttributeType.NUMBER, "DacMyJobSearchAttributesNumberPage" },
            { AttributeType.PERIOD, "DacMyJobSearchAttributesPeriodPage" },
            { AttributeType.TEXT, "DacMyJobSearchAttributesTextPage" },
            { AttributeType.TEXT_PERIOD, "DacMyJobSearchAttributesTextPeriodPage" },
            { AttributeType.UNKNOWN, "DacMyJobSearchAttributesDefaultPage" },
        };

        /// <summary>
        /// CHECKBOX, NUMBER and UNKNOWN have no entry here, so editing those types gets whatever
        /// ToOrDefault returns for a missing key.
        /// </summary>
        public static readonly Mapper<AttributeType, string> ATTRIBUTE_EDITION_PAGE_KEY_MAPPER = new Mapper<AttributeType, string>
        {
            { AttributeType.DOUBLE_TEXT, "DacMyJobSearchAttributeDoubleTextPage" },
            { AttributeType.PERIOD, "DacMyJobSearchAttributePeriodPage" },
            { AttributeType.TEXT, "DacMyJobSearchAttributeTextPage" },
            { AttributeType.TEXT_PERIOD, "DacMyJobSearchAttributeTextPeriodPage" },
        };

        /// <summary>
        /// This table has the same four types as the edition table, so the same three types fall
        /// through to ToOrDefault here too.
        /// </summary>
        public static readonly Mapper<AttributeType, string> PRELOADED_ATTRIBUTE_CONTESTATION_PAGE_KEY_MAPPER = new Mapper<AttributeType, string>
        {
            { AttributeType.DOUBLE_TEXT, "DacPreloadedAttributeDoubleTextContestationPage" },
            { AttributeType.PERIOD, "DacPreloadedAttributePeriodContestationPage" },
            { AttributeType.TEXT, "DacPreloadedAttributeTextContestationPage" },
            { AttributeType.TEXT_PERIOD, "DacPreloadedAttributeTextPeriodContestationPage" },
        };

        /// <summary>
        /// The category codes are matched exactly and case-sensitively. Any other code, including
        /// null, gets the grey "#D3D3D3" fallback.
        /// </summary>
        public static string GetColorCategory(string codeCategory)
        {
            switch (codeCategory)
            {
                case "maCreationRepriseEntreprise":
                    {
                        return "#A2E9DE";
                    }

                case "monNouveauMetier":
                    {
                        return "#FACA68";
                    }

                case "maFormationProfessionnelle":
                    {
                        return "#A3EAA3";
                    }

                case "mesEntretiens":
                    {
                        return "#F6ACAC";
                    }

                case "mesCandidatures":
                    {
                        return "#85CBDB";
                    }

                case "mesEchangesAvecSeldeTo":
                    {
                        return "#D9E7F7";
                    }

                default:
                    {
                        return "#D3D3D3";
                    }
            }
        }

        /// <summary>
        /// This uses the same six category codes as GetColorCategory, so a category's color and
        /// icon stay paired. Unmatched codes get "dac_my_job_search_default". A new category must
        /// be added to both switches.
        /// </summary>
        public static string GetIconCategory(string codeCategory)
        {
            switch (codeCategory)
            {
                case "maCreationRepriseEntreprise":
                    {
                        return "dac_my_job_search_company";
                    }

                case "monNouveauMetier":
                    {
                        return "dac_my_job_search_new_job";
                    }

                case "maFormationProfessionnelle":
                    {
                        return "dac_my_job_search_training";
                    }

                case "mesEntretiens":
                    {
                        return "dac_my_job_search_interview";
                    }

                case "mesCandidatures":
                    {
                        return "dac_my_job_search_my_applications";
                    }

                case "mesEchangesAvecSeldeTo":
                    {
                        return "dac_my_job_search_pe";
                    }

                default:
                    {
                        return "dac_my_job_search_default";
                    }
            }
        }

        /// <summary>
        /// Every type listed in the list table resolves to a page key, and UNKNOWN resolves to the
        /// default list page.
        /// </summary>
        public static string GetAttributesPageKey(AttributeType type)
        {
            return ATTRIBUTE_LIST_PAGE_KEY_MAPPER.ToOrDefault(type);
        }

        /// <summary>
        /// For example, NUMBER has no edition entry, so the result depends on ToOrDefault's
        /// handling of a missing key.
        /// </summary>
        public static string GetAttributeEditionPageKey(AttributeType type)
        {
            return ATTRIBUTE_EDITION_PAGE_KEY_MAPPER.ToOrDefault(type);
        }

        public static string GetPreloadedAttributeContestationPageKey(AttributeType type)
        {
            return PRELOADED_ATTRIBUTE_CONTESTATION_PAGE_KEY_MAPPER.ToOrDefault(type);
        }

        /// <summary>
        /// The page is shown when either question is enabled. It is hidden only when both flags are
        /// false.
        /// </summary>
        public static bool IsMyOtherActionsPageVisible(IEnrichedActualizationDeclaration declaration)
        {
            return declaration.ShowConfidenceLevelQuestion || declaration.ShowMyOtherActionsQuestion;
        }

        /// <summary>
        /// An attribute counts as required only while it still has no answers. Once any answer
        /// detail exists, it is no longer required even if the referential marks it as having
        /// required properties.
        /// </summary>
        public static bool IsAttributeRequired(IReferentialAttribute referentialAttribute, List<IAnswerDetailAttribute> answerDetailAttributes)
        {
            // The null check runs first, so HasRequiredProperties is never read on a null
            // attribute. For example, a non-null attribute with required properties returns true
            // for a null or empty list, and false for a list with one entry.
            return referentialAttribute != null
                && referentialAttribute.HasRequiredProperties
                && (answerDetailAttributes == null || !answerDetailAttributes.Any());
        }
    }
}
