using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Manager.Flow;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    /// <summary>
    /// <see cref="FlowStateData" /> implementation
    /// </summary>
    public class UploadFlowData : FlowStateData
    {
        /// <summary>
        /// Gets or sets the conversion data to be able to convert the document in Pdf
        /// </summary>
        public UploadConversionData ConversionData { get; set; }

        /// <summary>
        /// Gets or sets the number of steps in the upload flow.
        /// The default number of steps is 6
        /// </summary>
        public int NumberOfStep { get; set; } = 6;

        /// <summary>
        /// Gets or sets the current step
        /// </summary>
        public int CurrentStep { get; set; }

        /// <summary>
        /// Gets or sets the definitive upload flow ending action
        /// </summary>
        public Func<Task> ActionBeforeEndCompletion { get; set; }

        /// <summary>
        /// Gets or sets the action after definitive upload flow completion
        /// </summary>
        public Func<Task> ActionAfterEndCompletion { get; set; }

        /// <summary>
        /// Gets or sets the new send handler
        /// Principaly used when a postal prove is considered as insufficient
        /// </summary>
        public Func<Task> NewSentHandler { get; set; }

        /// <summary>
        /// Gets or sets the origin context of the flow.
        /// Used to know which message must be displayed at the end of the upload
        /// </summary>
        public IFeature FeatureSource { get; set; }

        /// <summary>
        /// Gets or sets the document selection contextual data related to the flow editing of a document
        /// </summary>
        public UploadDocumentTypeSelection DocumentTypeSelection { get; set; }

        /// <summary>
        /// Gets or sets whether the upload flow is locked from editing or not
        /// </summary>
        public bool IsEditLocked { get; set; } = false;
    }
}
