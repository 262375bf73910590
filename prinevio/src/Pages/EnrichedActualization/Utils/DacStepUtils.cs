/*
 * Centralizes the step numbers of the enriched actualization flow and maps a step number to its
 * icon resource name in normal, disabled and summary variants. Callers get a number from one of
 * the step methods and pass it to an icon method.
 */
using prinevio.Configuration;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.Utils
{
    /// <summary>
    /// Helper class centralizing step order related info on DAC
    /// </summary>
    public static class DacStepUtils
    {
        public static int GetMyActivitiesStepNumber() => 1;
        public static int GetMyJobSearchStepNumber() => 2;
        /// <summary>
        /// Job search and other actions both return 2, so they resolve to the same step icons.
        /// </summary>
        public static int GetMyOtherActionsStepNumber() => 2;
        /// <summary>
        /// In the light flow one step is dropped. Special situations moves to 2, and maintain
        /// registration and summary both move to 3. In the full flow these are 3 and 4.
        /// </summary>
        public static int GetSpecialSituationsStepNumber(bool isDacLight) => isDacLight ? 2 : 3;
        public static int GetMaintainRegistrationStepNumber(bool isDacLight) => isDacLight ? 3 : 4;
        public static int GetSummaryStepNumber(bool isDacLight) => isDacLight ? 3 : 4;


        /// <summary>
        /// Only steps 1 to 4 have icons. Any other number, including 0, gives null, so callers must
        /// handle a missing icon name.
        /// </summary>
        public static string? GetNormalStepIcon(int stepNumber)
        {
            switch (stepNumber)
            {
                case 1:
                    return "enriched_actualization_step_1";
                case 2:
                    return "enriched_actualization_step_2";
                case 3:
                    return "enriched_actualization_step_3";
                case 4:
                    return "enriched_actualization_step_4";
                default:
                    return null;
            }
        }
        public static string? GetDisabledStepIcon(int stepNumber)
        {
            switch (stepNumber)
            {
                case 1:
                    return "enriched_actualization_step_1_disabled";
                case 2:
                    return "enriched_actualization_step_2_disabled";
                case 3:
                    return "enriched_actualization_step_3_disabled";
                case 4:
                    return "enriched_actualization_step_4_disabled";
                default:
                    return null;
            }
        }
        public static string? GetSummaryStepIcon(int stepNumber)
        {
            switch (stepNumber)
            {
                case 1:
                    return "enriched_actualization_summary_step_1";
                case 2:
                    return "enriched_actualization_summary_step_2";
                case 3:
                    return "enriched_actualization_summary_step_3";
                case 4:
                    return "enriched_actualization_summary_step_4";
                default:
                    return null;
            }
        }
    }
}
