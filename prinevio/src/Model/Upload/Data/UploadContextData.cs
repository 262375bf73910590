/*
 * Abstract base for upload form models that start from a mandatory context choice. The constructor
 * builds the fields through the virtual InitFields and then resets them through LoadDefaultValues.
 * Subclasses add their own fields, extend Validate and supply the name and text properties.
 * BuildSaveConversionQueryDto fills the shared context code, then hands the request to the
 * subclass.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Upload.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Model.Upload.Data
{
    public abstract class UploadContextData : FormModelBase
    {
        public ValidableField<UploadContextDescriptionDto> Context { get; set; }

        public abstract string DefaultDocumentName { get; }

        public abstract bool HasDocumentNameEditable { get; }

        public abstract string SelectionListSubtitle { get; }

        public abstract string IntroductionNumberSendingItemText { get; }

        protected UploadContextData()
        {
            // These virtual calls reach subclass overrides before the subclass constructor body
            // runs, so overrides may only use subclass fields whose initializers have already run.
            InitFields();
            LoadDefaultValues();
        }

        protected virtual void InitFields()
        {
            Context = new ValidableField<UploadContextDescriptionDto>(f =>
             {
                 f.ValidateMandatory(AppResources.UploadStatusUpdateAndChangeDocTypeContextFieldMandatoryErrorMessage);
             });
        }

        public override void Validate()
        {
            Context.Validate();
            // Both subclasses call this first, then combine their own results with IsValid, and
            // their delegates read the Context.IsValid set here.
            IsValid = Context.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            Context.ClearErrors();
            Context.Value = null;
        }

        public override string ToString()
        {
            return $"[{Context}]";
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is UploadContextData d)
            {
                Context.Value = d.Context.Value;
            }
        }

        public SaveConversionQueryDto BuildSaveConversionQueryDto(SaveConversionQueryDto saveDto)
        {
            // A null or blank context code throws InvalidOperationException before saveDto is
            // touched.
            if (string.IsNullOrWhiteSpace(Context?.Value?.Code))
            {
                throw new System.InvalidOperationException($"invalid null conversionData ContextCode");
            }

            saveDto.ContextCode = Context.Value.Code;

            // Both subclasses shown fill this same saveDto instance further and return it.
            return CompleteSaveConversionQueryDto(saveDto);
        }

        public abstract SaveConversionQueryDto CompleteSaveConversionQueryDto(SaveConversionQueryDto saveDto);
    }
}
