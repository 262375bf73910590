/*
 * Describes a chosen context, situation and document type, with an optional document id and salary
 * month. It is built either from codes alone or from an UploadDocumentType. Every construction
 * path creates all three DTOs, so Context, Situation and DocumentType are never null even when
 * their codes are. The code-only factories pass their arguments to the constructor and leave
 * labels and ids null. From also copies labels and the extra document-type data. Setters are
 * private, so values are set only while the object is built.
 */
using prinevio.Sources.Services.Upload.Dto;
using System;

namespace prinevio.Sources.Model.Upload.Data
{
    public sealed class UploadDocumentTypeSelection
    {
        public UploadContextDescriptionDto Context { get; private set; }

        public UploadContextSituationDto Situation { get; private set; }

        public UploadContextDocumentTypeDto DocumentType { get; private set; }

        public string DocumentId { get; private set; }

        public DateTime? SalaryMonth { get; private set; }

        public UploadDocumentTypeSelection(string contextCode = null, string situationCode = null,
                                            string docTypeCode = null, string docId = null,
                                            DateTime? salaryMonth = null)
        {
            // Only Code is set on each DTO; a null argument still yields a DTO, just with a null
            // code.
            Context = new UploadContextDescriptionDto { Code = contextCode };
            Situation = new UploadContextSituationDto { Code = situationCode };
            DocumentType = new UploadContextDocumentTypeDto { Code = docTypeCode };
            DocumentId = docId;
            SalaryMonth = salaryMonth;
        }

        /// <summary>
        /// docType must not be null, because its Code and Label are read directly; a missing
        /// Context or Situation on it only leaves that DTO's code and label null.
        /// </summary>
        public static UploadDocumentTypeSelection From(UploadDocumentType docType, string docId = null, string docTypeId = null,
                                                        string relatedEventId = null, string relatedEventLabel = null, string documentName = null, DateTime? salaryMonth = null)
        {
            // The initializer can use the private setters because it runs inside the class; the
            // parameterless constructor first builds DTOs with null codes, and these replace them.
            return new UploadDocumentTypeSelection
            {
                Context = new UploadContextDescriptionDto
                {
                    Code = docType.Context?.Code,
                    Label = docType.Context?.Label
                },
                Situation = new UploadContextSituationDto
                {
                    Code = docType.Situation?.Code,
                    Label = docType.Situation?.Label
                },
                DocumentType = new UploadContextDocumentTypeDto
                {
                    Code = docType.Code,
                    Label = docType.Label,
                    DocumentTypeId = docTypeId,
                    RelatedEventId = relatedEventId,
                    RelatedEventLabel = relatedEventLabel,
                    DocumentName = documentName
                },
                DocumentId = docId,
                SalaryMonth = salaryMonth
            };
        }

        /// <summary>
        /// Only the context code is set; situation, document type, id and month stay null.
        /// </summary>
        public static UploadDocumentTypeSelection WithContext(string contextCode)
        {
            return new UploadDocumentTypeSelection(contextCode);
        }

        public static UploadDocumentTypeSelection WithContextAndSituation(string contextCode,
                                                                            string situationCode)
        {
            return new UploadDocumentTypeSelection(contextCode, situationCode);
        }

        public static UploadDocumentTypeSelection WithContextAndSituationAndDocumentTypeCode(string contextCode,
                                                                                                string situationCode,
                                                                                                string docTypeCode)
        {
            return new UploadDocumentTypeSelection(contextCode, situationCode, docTypeCode);
        }

        /// <summary>
        /// Unlike the other factories, the salary month is required here, and the document id is
        /// passed as null.
        /// </summary>
        public static UploadDocumentTypeSelection WithContextAndSituationAndDocumentTypeCodeAndSalaryMonth(string contextCode,
                                                                                                            string situationCode,
                                                                                                            string docTypeCode,
                                                                                                            DateTime salaryMonth)
        {
            return new UploadDocumentTypeSelection(contextCode, situationCode, docTypeCode, null, salaryMonth);
        }

        /// <summary>
        /// Skips the situation step, so Situation keeps a null code while the document type code is
        /// set.
        /// </summary>
        public static UploadDocumentTypeSelection WithContextAndDocumentType(string contextCode,
                                                                                string docTypeCode)
        {
            return new UploadDocumentTypeSelection(contextCode, null, docTypeCode);
        }

        /// <summary>
        /// All codes, the id and the month are null, but the three DTOs still exist.
        /// </summary>
        public static UploadDocumentTypeSelection Empty()
        {
            return new UploadDocumentTypeSelection();
        }
    }
}
