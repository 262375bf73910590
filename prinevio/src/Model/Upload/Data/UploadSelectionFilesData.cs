/*
 * Form model for naming an upload and picking the files to send. The constructor builds both
 * validable fields, then resets them. Validate runs both checks and combines them. CopyFrom takes
 * the name and the file list from another instance of the same type. Name format checks can be
 * switched off with IsNameFormatValidationEnabled, which is read each time the name is validated.
 */
using System.Collections.Generic;
using SeldeTo.GED;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.Upload.Data
{
    public class UploadSelectionFilesData : FormModelBase
    {
        public ValidableField<string> Name { get; set; }

        public ValidableField<IList<IUploadableFile>> Files { get; set; }

        public bool IsNameFormatValidationEnabled { get; set; } = true;

        public UploadSelectionFilesData()
        {
            InitFields();
            LoadDefaultValues();
        }

        protected void InitFields()
        {
            Name = new ValidableField<string>(f =>
            {
                f.ValidateMandatory(AppResources.UploadSelectionListRenameFieldMandatoryErrorMessage);
                // When the flag is false, only the mandatory check runs on the name.
                if (IsNameFormatValidationEnabled)
                {
                    // Each later check runs only while the field is still valid: the character
                    // pattern first, then a length of 1 to 50.
                    if (f.IsValid) { f.ValidateWithRegex("^[\\w\\s+\\-_().\\:\\/'\\xBA]+$", AppResources.UploadSelectionListRenameFieldInvalidErrorMessage); }
                    if (f.IsValid) { f.ValidateText(min: 1, max: 50, errorMessage: AppResources.UploadSelectionListRenameFieldMaxErrorMessage); }
                }
            });

            Files = new ValidableField<IList<IUploadableFile>>(FilesValidateDelegate);
        }

        private void FilesValidateDelegate(IValidableField<IList<IUploadableFile>> f)
        {
            f.ValidateMandatory(AppResources.UploadSelectionListFilesMandatoryErrorMessage);
            // Same chaining as the name: presence, then a file count of 1 to 5, then the 5 MB
            // limit through ValidateMaxFileSize.
            if (f.IsValid) { f.ValidateMinMax(min: 1, max: 5, errorMessage: AppResources.UploadSelectionListFilesMaxErrorMessage); }
            if (f.IsValid) { f.ValidateMaxFileSize(maxMb: 5d, errorMessage: AppResources.UploadSelectionListFilesMaxLenghtErrorMessage); }
        }

        public override void Validate()
        {
            Name.Validate();
            Files.Validate();
            IsValid = Name.IsValid && Files.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            Name.ClearErrors();
            Name.Value = string.Empty;
            Files.ClearErrors();
            // Files resets to an empty list rather than null.
            Files.Value = new List<IUploadableFile>();
            // The flag is reset to true, so a caller that turned format checks off must do so
            // again after each reset.
            IsNameFormatValidationEnabled = true;
        }

        public override string ToString()
        {
            return $"[{Name},{Files}]";
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is UploadSelectionFilesData d)
            {
                Name.Value = d.Name.Value;
                Files.Value = d.Files.Value;
            }
        }
    }
}
