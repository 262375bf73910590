/*
 * Turns a document-type item into display text, reading the DocumentName of an
 * UploadContextDocumentTypeDto.
 */
using System;
using NormeZo.Commons.Converters.ItemConverters;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest.Converters
{
    public class UploadAllocationRequestDocumentTypeConverter : IObjectToStringConverter
    {
        public UploadAllocationRequestDocumentTypeConverter()
        {
        }

        public string Convert(object value)
        {
            UploadContextDocumentTypeDto target = value as UploadContextDocumentTypeDto;
            // The as-cast sends both null and wrongly typed input to the empty-string branch.
            return target == null ? String.Empty : target.DocumentName;
        }
    }
}
