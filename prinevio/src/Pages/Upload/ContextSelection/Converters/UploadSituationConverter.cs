/*
 * Gives the display text for an upload situation item: its Label when the value is an
 * UploadContextSituationDto, otherwise an empty string, including for null.
 */
using System;
using NormeZo.Commons.Converters.ItemConverters;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Pages.Upload.ContextSelection.Converters
{
    public class UploadSituationConverter : IObjectToStringConverter
    {
        public UploadSituationConverter()
        {
        }

        public string Convert(object value)
        {
            if (value is UploadContextSituationDto situation)
            {
                return situation.Label;
            }

            return string.Empty;
        }
    }
}
