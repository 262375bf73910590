/*
 * Turns subject labels into tag-friendly text by stripping accents and replacing spaces with
 * underscores. A subject and a sub-subject are joined with a hyphen when the sub-subject is
 * present.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Utils
{
    public static class LabelFormatUtils
    {
        public static string FormatAndConcatLabels(string subjectLabel, string subSubjectLabel)
        {
            var subject = FormatLabel(subjectLabel);
            var subSubject = FormatLabel(subSubjectLabel);
            
            return ConcatLabels(subject, subSubject);
        }
        
        internal static string FormatLabel(string label)
        {
            // A null or blank label becomes null. In ConcatLabels a blank sub-subject leaves just
            // the subject, and a blank subject with a sub-subject "X" gives "-X", because
            // string.Join treats null as empty.
            if (string.IsNullOrWhiteSpace(label))
            {
                return null;
            }

            // FormD splits each accented letter into base letter plus mark, the NonSpacingMark
            // filter drops the marks, and FormC recombines the rest. For example, "Prêt
            // immobilier" becomes "Pret immobilier", then "Pret_immobilier".
            var formatted = label.Normalize(NormalizationForm.FormD);

            var chars = formatted.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .ToArray();
            
            formatted = new string(chars).Normalize(NormalizationForm.FormC);

            // Only the plain space is replaced; tabs and other whitespace stay as they are.
            formatted = formatted.Replace(" ", "_");

            return formatted;
        }

        internal static string ConcatLabels(string subjectLabel, string subSubjectLabel)
        {
            // The subject and sub-subject "A" and "B" give "A-B"; a blank sub-subject returns the
            // subject unchanged.
            return string.IsNullOrWhiteSpace(subSubjectLabel)
                ? subjectLabel
                : string.Join("-",subjectLabel, subSubjectLabel);
        }
    }
}
