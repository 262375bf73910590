/*
 * Gives the display text for an upload document type item: its Label when the value is an
 * UploadNomenclatureDto, otherwise an empty string, including for null.
 */
using System;
using NormeZo.Commons.Converters.ItemConverters;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Pages.Upload.ContextSelection.Converters
{
    public class UploadDocumentTypeConverter : IObjectToStringConverter
    {
        public UploadDocumentTypeConverter()
        {
        }

        public string Convert(object value)
        {
            if (value is UploadNomenclatureDto docType)
            {
                return docType.Label;
            }

            return string.Empty;
        }
    }
}
