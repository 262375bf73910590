/*
 * Abstract base for items in an attachment carousel. Each item wraps the declaration passed at
 * construction and tracks a selected flag that notifies bindings only when its value changes.
 * Subclasses supply IsUpload.
 */
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
    public abstract class DacConfirmationAttachmentCarouselData : ObservableObject
    {
        bool _isSelected;

        public IEnrichedActualizationDeclaration Declaration { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Because the value is compared first, setting the same value twice raises no
                // PropertyChanged event.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        public abstract bool IsUpload { get; }

        protected DacConfirmationAttachmentCarouselData(IEnrichedActualizationDeclaration declaration)
        {
            Declaration = declaration;
        }
    }
}
