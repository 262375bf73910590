/*
 * Form model for an allocation-request upload. It adds a document-type choice to the context
 * choice held by UploadContextData, and turns that choice into a name, texts and save-request
 * fields. The base constructor calls InitFields and LoadDefaultValues, so DocumentType exists and
 * is null once the object is built. Validate runs the base context check before the document-type
 * check. BuildSaveConversionQueryDto in the base writes the context code and then calls
 * CompleteSaveConversionQueryDto here for the document-type fields.
 */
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
    public class UploadAllocationRequestContextData : UploadContextData
    {
        public ValidableField<UploadContextDocumentTypeDto> DocumentType { get; set; }

        public UploadAllocationRequestContextData()
        {

        }

        protected override void InitFields()
        {
            base.InitFields();

            // The delegate reads Context.IsValid, which is current only because Validate checks
            // Context just before this field.
            DocumentType = new ValidableField<UploadContextDocumentTypeDto>(f =>
             {
                 // Old errors are cleared first, so no stale mandatory error remains while the
                 // context is invalid and the check is skipped.
                 f.ClearErrors();
                 if (Context.IsValid)
                 {
                     f.ValidateMandatory(AppResources.UploadAllocationRequestDocTypeDocTypeFieldMandatoryErrorMessage);
                 }
             });
        }

        public override void Validate()
        {
            base.Validate();
            DocumentType.Validate();

            // IsValid already holds the context result from base.Validate, so the form is valid
            // only when both fields are.
            IsValid = IsValid && DocumentType.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();

            DocumentType.ClearErrors();
            DocumentType.Value = null;
        }

        public override string ToString()
        {
            return $"[{Context},{DocumentType}]";
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is UploadAllocationRequestContextData d)
            {
                Context.Value = d.Context.Value;
                DocumentType.Value = d.DocumentType.Value;
            }
        }

        public override string DefaultDocumentName
        {
            get
            {
                // With no document type chosen the name is empty; otherwise it is the DocumentName
                // on the selected DTO, which UploadDocumentTypeSelection.From fills from its
                // documentName argument.
                if (DocumentType.Value == null)
                {
                    return string.Empty;
                }
                return DocumentType.Value.DocumentName;
            }
        }

        /// <summary>
        /// Always false for this form, because the name comes straight from the chosen document
        /// type.
        /// </summary>
        public override bool HasDocumentNameEditable =>
          false;

        public override string SelectionListSubtitle
        {
            get
            {
                // With no document type the subtitle is empty; otherwise the label goes through
                // MinimizeFirst into the resource format.
                if (DocumentType.Value == null)
                {
                    return string.Empty;
                }
                return string.Format(AppResources.UploadSelectionListAllocationRequestSubTitle, DocumentType
                    .Value.Label.MinimizeFirst());
            }
        }

        public override string IntroductionNumberSendingItemText
        {
            get
            {
                if (DocumentType.Value == null)
                {
                    return string.Empty;
                }
                return string.Format(AppResources.UploadIntroductionAllocationRequestNumberSendingItemText, DocumentType
                    .Value.Label.MinimizeFirst());
            }
        }

        public override SaveConversionQueryDto CompleteSaveConversionQueryDto(SaveConversionQueryDto saveDto)
        {
            // A missing or blank code throws InvalidOperationException; the id and related-event
            // values may still be null and are copied as they are.
            if (string.IsNullOrWhiteSpace(DocumentType?.Value?.Code))
            {
                throw new System.InvalidOperationException($"invalid null conversionData DocumentTypeCode");
            }

            saveDto.DocumentTypeCode = DocumentType.Value?.Code;
            saveDto.DocumentTypeId = DocumentType.Value?.DocumentTypeId;
            saveDto.RelatedEventId = DocumentType.Value?.RelatedEventId;
            saveDto.RelatedEventLabel = DocumentType.Value?.RelatedEventLabel;

            return saveDto;
        }
    }
}
