/*
 * Gives the display text for an upload context item: its Label when the value is an
 * UploadContextDescriptionDto, otherwise an empty string, including for null.
 */
using NormeZo.Commons.Converters.ItemConverters;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Pages.Upload.ContextSelection.Converters
{
    public class UploadContextConverter : IObjectToStringConverter
    {
        public UploadContextConverter()
        {
        }

        public string Convert(object value)
        {
            if (value is UploadContextDescriptionDto contextDescription)
            {
                return contextDescription.Label;
            }

            return string.Empty;
        }
    }
}
