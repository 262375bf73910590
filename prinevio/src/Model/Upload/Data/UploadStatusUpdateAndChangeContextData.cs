/*
 * Form model for a status update or status change upload. The user picks context, situation and
 * document type in turn, and may add an employer and a salary month. Each step's validator checks
 * presence only once the step before it is valid, so Validate runs the fields in chain order. A
 * table of the 24 most recent months, counted back from the expiry date or today, is built after
 * the base constructor has already created and reset the fields. SalaryMonth holds one of its
 * keys. The choices feed the document name and texts, and the situation and document type codes go
 * into the save request.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Upload.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadStatusUpdateAndChangeContextData : UploadContextData
    {
        public ValidableField<UploadContextSituationDto> Situation { get; set; }

        public ValidableField<UploadContextDocumentTypeDto> DocumentType { get; set; }

        public ValidableField<string> SalaryMonth { get; set; }

        /// <summary>
        /// An empty or unknown SalaryMonth key yields default(DateTime), which DefaultDocumentName
        /// treats as no month chosen.
        /// </summary>
        public DateTime SalaryMonthAsDate => SalaryMonth?.Value != null && _periodItems.ContainsKey(SalaryMonth.Value) ?
                                                                    _periodItems[SalaryMonth.Value] : default(DateTime);

        public ValidableField<string> Employer { get; set; }

        /// <summary>
        /// Keys are month labels from FormatMonth and values are the first day of that month. The
        /// initializer runs before the base constructor, so the dictionary exists when InitFields
        /// runs there.
        /// </summary>
        private readonly Dictionary<string, DateTime> _periodItems = new Dictionary<string, DateTime>();

        public UploadStatusUpdateAndChangeContextData(DateTime expiryDate)
        {
            // Runs only after the base constructor has created and reset the fields, so the month
            // table is empty until this call returns.
            InitMonths(expiryDate);
        }

        protected override void InitFields()
        {
            base.InitFields();

            // Like the later steps, this clears old errors, then checks presence only when the
            // previous step is valid, so an empty later step is not flagged while an earlier one
            // is missing.
            Situation = new ValidableField<UploadContextSituationDto>(f =>
             {
                 f.ClearErrors();
                 if (Context.IsValid)
                 {
                     f.ValidateMandatory(AppResources.UploadStatusUpdateAndChangeDocTypeSituationFieldMandatoryErrorMessage);
                 }
             });

            DocumentType = new ValidableField<UploadContextDocumentTypeDto>(f =>
             {
                 f.ClearErrors();
                 if (Situation.IsValid)
                 {
                     f.ValidateMandatory(AppResources.UploadStatusUpdateAndChangeDocTypeDocTypeFieldMandatoryErrorMessage);
                 }
             });

            // Its delegate runs no checks.
            SalaryMonth = new ValidableField<string>(f =>
             {
             });

            Employer = new ValidableField<string>(f =>
             {
                 f.ClearErrors();
                 // The employer is checked only when the document type is valid and
                 // UploadContextCodes.IsDocumentTypeWithEmployer accepts this context, situation
                 // and document type combination.
                 if (DocumentType.IsValid
                     && UploadContextCodes.IsDocumentTypeWithEmployer(Context.Value?.Code, Situation.Value?.Code, DocumentType.Value?.Code))
                 {
                     // An empty employer is never checked. A value must match the pattern, and
                     // then be 1 to 20 characters long.
                     if (!string.IsNullOrEmpty(f.Value))
                     {
                         f.ValidateWithRegex("^[\\w\\s+\\-_().\\:\\/'\\xBA]+$", AppResources.UploadStatusUpdateAndChangeDocTypeEmployerFieldInvalidErrorMessage);
                         if (f.IsValid) { f.ValidateText(min: 1, max: 20, errorMessage: AppResources.UploadStatusUpdateAndChangeDocTypeEmployerFieldMaxErrorMessage); }
                     }
                 }
             });
        }

        public override void Validate()
        {
            // Order matters: base.Validate sets Context.IsValid for Situation, Situation sets what
            // DocumentType reads, and DocumentType sets what Employer reads.
            base.Validate();
            Situation.Validate();
            DocumentType.Validate();
            SalaryMonth.Validate();
            Employer.Validate();

            // IsValid already holds the context result from base.Validate.
            IsValid = IsValid
                        && Situation.IsValid
                        && DocumentType.IsValid
                        && SalaryMonth.IsValid
                        && Employer.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();

            Situation.ClearErrors();
            Situation.Value = null;

            DocumentType.ClearErrors();
            DocumentType.Value = null;

            SalaryMonth.ClearErrors();
            // String fields reset to empty rather than null; SalaryMonthAsDate and
            // DefaultDocumentName treat empty as unset.
            SalaryMonth.Value = string.Empty;

            Employer.ClearErrors();
            Employer.Value = string.Empty;
        }

        public override string ToString()
        {
            return $"[{Context},{Situation},{DocumentType},{SalaryMonth},{Employer}]";
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is UploadStatusUpdateAndChangeContextData d)
            {
                Context.Value = d.Context.Value;
                Situation.Value = d.Situation.Value;
                DocumentType.Value = d.DocumentType.Value;
                SalaryMonth.Value = d.SalaryMonth.Value;
                Employer.Value = d.Employer.Value;
            }
        }

        private void InitMonths(DateTime expiryDate)
        {
            DateTime now = DateTime.Now;
            // A default expiryDate means none was given, so the current month becomes the starting
            // point.
            var currentYear = expiryDate != default(DateTime) ? expiryDate.Year : now.Year;
            var currentMonth = expiryDate != default(DateTime) ? expiryDate.Month : now.Month;
            // Drops by one per added month; at zero the inner loop adds nothing more.
            var numbersOfMonthsSelectable = 24;
            var monthsInYear = new List<DateTime>
            {
                new DateTime(currentYear, 1, 1),
                new DateTime(currentYear, 2, 1),
                new DateTime(currentYear, 3, 1),
                new DateTime(currentYear, 4, 1),
                new DateTime(currentYear, 5, 1),
                new DateTime(currentYear, 6, 1),
                new DateTime(currentYear, 7, 1),
                new DateTime(currentYear, 8, 1),
                new DateTime(currentYear, 9, 1),
                new DateTime(currentYear, 10, 1),
                new DateTime(currentYear, 11, 1),
                new DateTime(currentYear, 12, 1)
            };

            // Example: starting at month 3 of year Y adds months 3 to 1 of Y, 12 to 1 of Y-1 and
            // 12 to 4 of Y-2, giving 3 + 12 + 9 = 24; the Y-3 pass adds nothing because the
            // counter is already zero.
            for (int year = currentYear; year >= currentYear - 3; year--)
            {
                for (int month = currentMonth; month > 0 && numbersOfMonthsSelectable > 0; month--, numbersOfMonthsSelectable--)
                {
                    // monthsInYear[month - 1].Month equals month, so this is the first day of that
                    // month in the loop year.
                    var date = new DateTime(year, monthsInYear[month - 1].Month, 1);
                    // Dictionary.Add throws on a duplicate key; each year and month pair is
                    // visited once.
                    _periodItems.Add(FormatMonth(date), date);
                }
                // Every earlier year is walked from December down.
                currentMonth = 12;
            }
        }

        public bool SetSalaryMonth(DateTime date)
        {
            // The day of date is dropped because the key keeps only month and year. A month
            // outside the 24-month table returns false and leaves SalaryMonth unchanged.
            var month = FormatMonth(date);
            if (SalaryMonth != null && _periodItems.ContainsKey(month))
            {
                SalaryMonth.Value = month;
                return true;
            }

            return false;
        }

        public List<string> MonthItems()
        {
            // Returns a new list of the month labels, in the dictionary's key enumeration order.
            return _periodItems?.Keys?.ToList();
        }

        public override string DefaultDocumentName
        {
            get
            {
                string documentName = string.Empty;

                // Split on a non-null label always yields at least one element, so the name stays
                // empty only when the document type or its label is null.
                if (DocumentType?.Value?.Label?.Split(' ') is string[] s && s.Any())
                {
                    documentName = s[0].CapitalizeFirst();
                    if (!string.IsNullOrEmpty(Employer?.Value))
                    {
                        // Example: label "payslip copy" with employer "North" gives the first word
                        // after CapitalizeFirst, then "_North", then the date suffix.
                        documentName = $"{documentName}_{Employer.Value}";
                    }
                    // A chosen month adds its month and year as MMyyyy; without one, today's day,
                    // month and year are added as ddMMyyyy.
                    if (SalaryMonthAsDate != default(DateTime))
                    {
                        documentName = $"{documentName}_{SalaryMonthAsDate:MMyyyy}";
                    }
                    else
                    {
                        documentName = $"{documentName}_{DateTime.Now:ddMMyyyy}";
                    }
                }

                return documentName;
            }
        }

        /// <summary>
        /// Always true for this form; the built name is only a starting value.
        /// </summary>
        public override bool HasDocumentNameEditable => true;

        public override string SelectionListSubtitle
        {
            get
            {
                // A null or blank label gives an empty subtitle; otherwise the label goes through
                // MinimizeFirst into the resource format.
                if (string.IsNullOrWhiteSpace(DocumentType?.Value?.Label))
                {
                    return string.Empty;
                }

                return string.Format(AppResources.UploadSelectionListStatusUpdateOrStatusChangeSubTitle,
                    DocumentType.Value.Label.MinimizeFirst());
            }
        }

        public override string IntroductionNumberSendingItemText
        {
            get
            {
                // Same rule as the subtitle, using a different resource format.
                return !string.IsNullOrWhiteSpace(DocumentType?.Value?.Label)
                   ? string.Format(AppResources.UploadIntroductionNumberSendingItemText,
                        DocumentType.Value.Label.MinimizeFirst())
                   : string.Empty;
            }
        }

        public override SaveConversionQueryDto CompleteSaveConversionQueryDto(SaveConversionQueryDto saveDto)
        {
            // Both codes are required, and a missing one throws InvalidOperationException;
            // BuildSaveConversionQueryDto has already written the context code.
            if (string.IsNullOrWhiteSpace(Situation?.Value?.Code))
            {
                throw new System.InvalidOperationException($"invalid null conversionData SituationCode");
            }
            if (string.IsNullOrWhiteSpace(DocumentType?.Value?.Code))
            {
                throw new System.InvalidOperationException($"invalid null conversionData DocumentTypeCode");
            }

            // Only the situation and document type codes are added; the employer and salary month
            // do not go into the request here.
            saveDto.SituationCode = Situation?.Value?.Code;
            saveDto.DocumentTypeCode = DocumentType?.Value?.Code;

            return saveDto;
        }

        private string FormatMonth(DateTime date)
        {
            // string.Format without a provider uses the current culture's month name, so keys
            // depend on that culture; InitMonths and SetSalaryMonth both go through this method,
            // so their keys match.
            return string.Format("{0:MMMM yyyy}", date).CapitalizeFirst();
        }
    }
}
