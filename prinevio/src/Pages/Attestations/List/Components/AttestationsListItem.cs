/*
 * Shows an attestation's title and optional description as a tappable row that forwards taps to a
 * command. Setting Attestation fills the labels, shows or hides the description, adjusts padding,
 * and passes the item as the gesture layout's touch-up command parameter. Setting Command hands
 * the command to that same gesture layout. Title, Description and GestureLayout come from the
 * markup loaded in the constructor.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Attestations;
using NormeZo.Commons.Components;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Attestations.List.Components
{
    public partial class AttestationsListItem : ZaltevanShadowStackLayout
    {
        #region Bindable Property
        //--------------------------------------------------------

        public static readonly BindableProperty AttestationProperty =
            BindableProperty.Create(nameof(Attestation), typeof(AttestationData), typeof(AttestationsListItem), null,
                BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
                {
                    // A null attestation leaves the labels showing whatever they held before, but
                    // the command parameter below is still reset to null.
                    if (newValue != null)
                    {
                        var item = (AttestationData) newValue;
                        var itemView = (AttestationsListItem) bindable;
                        itemView.Title.Text = item.Title;
                        // A description that is empty or only whitespace counts as absent, so the
                        // row shows the title alone.
                        if (!string.IsNullOrWhiteSpace(item.Description))
                        {
                            itemView.Description.IsVisible = true;
                            itemView.Description.Text = item.Description;
                            itemView.GestureLayout.Padding = new Thickness(12, 12, 18, 12);
                        }
                        else
                        {
                            itemView.Description.IsVisible = false;
                            // Without a description the vertical padding grows from 12 to 21 on
                            // each side, 9 extra units above and below the single title line.
                            itemView.GestureLayout.Padding = new Thickness(12, 21, 18, 21);
                        }
                    }

                    ((AttestationsListItem) bindable).GestureLayout.TouchUpCommandParameter = (AttestationData) newValue;
                });

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AttestationsListItem), null,
                BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
                {
                    // A null command is ignored, so the previously set command stays attached to
                    // the gesture layout.
                    if (newValue != null)
                        ((AttestationsListItem) bindable).GestureLayout.TouchUpCommand = (ICommand) newValue;
                });

        //--------------------------------------------------------
        #endregion

        public AttestationsListItem()
        {
            InitializeComponent();
        }

        #region Public properties
        //--------------------------------------------------------

        public AttestationData Attestation
        {
            get => (AttestationData) GetValue(AttestationProperty);
            set => SetValue(AttestationProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        //--------------------------------------------------------
        #endregion
    }
}
