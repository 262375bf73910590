/*
 * Shows one numeric answer as an editable Value plus readable labels. Setting Attribute copies its
 * Number into Value, and editing Value writes it back and recomputes IsValueEmpty, ValueLabel and
 * AccessibleLabel. The labels also need Referential, so the constructor sets Attribute first and
 * Referential last, and the Referential setter builds them.
 */
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using System;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number.Components
{
	public class AttributeNumberCellViewModel : ViewModelBase, IAttributeCellViewModel
	{
        private const string SEPARATOR = " §";

		private readonly bool _hasPreloadedAttribute;
        private INumberReferentialAttribute _referential;
        private INumberAnswerDetailAttribute _attribute;
        private string _value;
        private string _valueLabel;
        private string _accessibleLabel;
        private bool _isValueEmpty;

		public event EventHandler LeavePageEvent;

		public IAnswerDetailAttribute Answer { get => Attribute; }
        public bool IsLastItem { get; }
        public string AddButtonLabel { get; }

		/// <summary>
		/// A referential that is not an INumberReferentialAttribute becomes null through the
		/// as-cast, and UpdateValueLabel then leaves both labels unset.
		/// </summary>
		public AttributeNumberCellViewModel (INumberAnswerDetailAttribute attribute, IReferentialAttribute referential, bool isLastItem, bool hasPreloadedAttribute)
        {
			_hasPreloadedAttribute = hasPreloadedAttribute;
            Attribute = attribute;
            Referential = referential as INumberReferentialAttribute;
            IsLastItem = isLastItem;
            AddButtonLabel = hasPreloadedAttribute ? AppResources.DacMyJobSearchAttributeNumberWithPreloadedAddButtonLabel : AppResources.DacMyJobSearchAttributeNumberAddButtonLabel;
        }

        private void UpdateValueLabel ()
        {
            if (Referential == null)
                return;

            // A null attribute does not compare equal to 1, so the label is treated as plural.
            bool isSingle = Attribute?.GetNumber() == 1;
            // The "(s)" marker picks singular or plural: a label "item(s)" becomes "item" when the
            // number is 1 and "items" for any other number or none.
            string complementLabel = (_hasPreloadedAttribute ? String.Join(" ", AppResources.DacMyJobSearchAttributeNumberWithPreloadedComplementLabel, Referential.Label) : Referential.Label).Replace("(s)", isSingle ? "" : "s");
            // With Value "3" and complement "items" this gives "3 §items"; a null Value is joined
            // as empty text.
            ValueLabel = String.Join(string.Empty, Value, SEPARATOR, complementLabel);
            AccessibleLabel = new[] { Value, complementLabel }.Join();
        }

        private void UpdateIsValueEmpty ()
        {
            IsValueEmpty = string.IsNullOrWhiteSpace(Value);
        }

        private void OnReferentialChanged ()
        {
            UpdateValueLabel();
        }

        private void OnAttributeChanged ()
        {
            if (Attribute != null)
            {
                // The Value setter runs OnValueChanged only when the number differs from the
                // current Value; during construction that call finds Referential still null, so
                // the labels wait for the Referential setter.
                Value = Attribute.Number;
            }

            // Needed because the Value setter does nothing when the number equals the current
            // Value, for instance null on a fresh instance, which would leave IsValueEmpty at its
            // default false.
            UpdateIsValueEmpty();
        }

        private void OnValueChanged ()
        {
            if (Attribute != null)
            {
                // Keeps the attribute in step with user edits, so the answer exposed through
                // Answer holds the typed text.
                Attribute.Number = Value;
            }

            UpdateIsValueEmpty();
            UpdateValueLabel();
        }

        public INumberReferentialAttribute Referential
        {
            get => _referential;
            set
            {
                _referential = value;
                OnReferentialChanged();
                RaisePropertyChanged(() => Referential);
            }
        }

        public INumberAnswerDetailAttribute Attribute
        {
            get => _attribute;
            set
            {
                _attribute = value;
                OnAttributeChanged();
                RaisePropertyChanged(() => Attribute);
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                if (value != _value)
                {
                    _value = value;
                    OnValueChanged();
                    RaisePropertyChanged(() => Value);
                }
            }
        }

        public string ValueLabel
        {
            get => _valueLabel;
            set
            {
                if (value != _valueLabel)
                {
                    _valueLabel = value;
                    RaisePropertyChanged(() => ValueLabel);
                }
            }
        }

        public string AccessibleLabel
        {
            get => _accessibleLabel;
            set
            {
                if (value != _accessibleLabel)
                {
                    _accessibleLabel = value;
                    RaisePropertyChanged(() => AccessibleLabel);
                }
            }
        }

        public bool IsValueEmpty
        {
            get => _isValueEmpty;
            set
            {
                if (value != _isValueEmpty)
                {
                    _isValueEmpty = value;
                    RaisePropertyChanged(() => IsValueEmpty);
                }
            }
        }

		/// <summary>
		/// Lets LeavePageEvent listeners act before the page is left; nothing happens when no
		/// handler is attached.
		/// </summary>
		public void DoBeforeLeave ()
		{
			LeavePageEvent?.Invoke(this, EventArgs.Empty);
		}
	}
}
