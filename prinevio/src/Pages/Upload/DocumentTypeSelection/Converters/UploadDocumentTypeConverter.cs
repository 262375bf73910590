/*
 * Turns a picker item into its display text: the Label of an UploadNomenclatureDto, or an empty
 * string for null or any other type.
 */
using System;
using NormeZo.Commons.Converters.ItemConverters;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.Converters
{
    public class UploadDocumentTypeConverter : IObjectToStringConverter
    {
        public string Convert(object value)
        {
            var item = value as UploadNomenclatureDto;
            if (item != null)
            {
                return item.Label;
            }

            return string.Empty;
        }
    }
}
