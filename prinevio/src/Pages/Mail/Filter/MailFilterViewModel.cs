/*
 * Backs the mail filter page. InitFilter copies the mail manager's current filter into a separate
 * working MailsFilterData and pushes its values into the bindable properties. The property setters
 * then write user edits into that working filter. The clear command resets the manager's filter,
 * and the save command validates the working filter and hands it to the manager. Both commands
 * then start a refresh, report to the tracker and navigate back. InitFilter must run before any
 * setter or command that touches Filter, because Filter is null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Helpers;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Model.Mail.Filter.Enum;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Mail.Filter
{
    public class MailFilterViewModel : PeViewModelBase, IMailFilterViewModel
    {
        private readonly IMailFilterPageTracker _tracker;
        private readonly IMailManager _mailManager;

        /// <summary>
        /// Null until InitFilter runs. SelectedMailStateItem, SelectedTemplate, the date toggles
        /// and SaveFilter all dereference it.
        /// </summary>
        private MailsFilterData Filter { get; set; } // Filtre actuellement en cours d'édition

        private MailStateItem _selectedMailStateItem;

        private ValidableField<DateTime> _startDate;
        private ValidableField<DateTime> _endDate;

        private ExclusiveCommand _clearFilterCommand;
        private ExclusiveCommand _saveFilterCommand;

        public MailFilterViewModel(ISessionManager session,
                                   ILoginNavigationService navigationService,
                                   IMailFilterPageTracker tracker,
                                   IMailManager mailManager) : base(session, navigationService)
        {
            _tracker = tracker;
            _mailManager = mailManager;

            // InitFilter picks the selected item from this list by state. A MailState that has no
            // entry here makes InitFilter throw.
            MailStateItems = new List<MailStateItem>()
            {
                new MailStateItem(MailState.ALL),
                new MailStateItem(MailState.UNREAD),
                new MailStateItem(MailState.READ)
            };
        }

        public IList<MailStateItem> MailStateItems { get; }

        public MailStateItem SelectedMailStateItem
        {
            get => _selectedMailStateItem;
            set
            {
                // MailStateItem does not override Equals, so this compares references. Setting the
                // instance that is already selected does nothing, while a new item with the same
                // state still raises. A null value throws on value.MailState.
                if (_selectedMailStateItem != value)
                {
                    _selectedMailStateItem = value;
                    Filter.MailState = value.MailState;
                    RaisePropertyChanged(nameof(SelectedMailStateItem));
                }
            }
        }

        /// <summary>
        /// Reads the manager's list on each get, without copying or caching it.
        /// </summary>
        public IList<MailTemplate> TemplatesList => _mailManager.MailTemplates;

        public MailTemplate SelectedTemplate
        {
            get => Filter.MailTemplate;
            set
            {
                if (Filter.MailTemplate != value)
                {
                    Filter.MailTemplate = value;
                    RaisePropertyChanged(nameof(SelectedTemplate));
                }
            }
        }

        public bool StartDateEnabled
        {
            get => Filter.StartDateEnabled;
            set
            {
                // There is no equality check, so every set raises the change. Disabling a date
                // makes the filter reload its default values for that date.
                Filter.StartDateEnabled = value;
                if (!Filter.StartDateEnabled)
                {
                    Filter.LoadDefaultStartDateValues();
                }
                RaisePropertyChanged(nameof(StartDateEnabled));
            }
        }

        public bool EndDateEnabled
        {
            get => Filter.EndDateEnabled;
            set
            {
                Filter.EndDateEnabled = value;
                if (!Filter.EndDateEnabled)
                {
                    Filter.LoadDefaultEndDateValues();
                }
                RaisePropertyChanged(nameof(EndDateEnabled));
            }
        }

        public ValidableField<DateTime> StartDate
        {
            get => _startDate;
            set
            {
                // The old field is unsubscribed before the replacement. Without this, a discarded
                // field would keep raising error-message changes into this view model.
                if (StartDate != null)
                {
                    StartDate.PropertyChanged -= HandleStartDateValidation;
                }
                _startDate = value;
                if (StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                RaisePropertyChanged(() => StartDate);
                // The error message is raised as well, because the new field may already carry an
                // error.
                RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        public ValidableField<DateTime> EndDate
        {
            get => _endDate;
            set
            {
                if (EndDate != null)
                {
                    EndDate.PropertyChanged -= HandleEndDateValidation;
                }
                _endDate = value;
                if (EndDate != null)
                {
                    EndDate.PropertyChanged += HandleEndDateValidation;
                }
                RaisePropertyChanged(() => EndDate);
                RaisePropertyChanged(() => EndDateErrorMessage);
            }
        }

        /// <summary>
        /// A null field yields an empty message instead of throwing.
        /// </summary>
        public string StartDateErrorMessage => StartDate == null ? string.Empty : StartDate.ErrorMessage;

        public string EndDateErrorMessage => EndDate == null ? string.Empty : EndDate.ErrorMessage;

        public ICommand ClearFilterCommand
        {
            get
            {
                // The command is created on the first read and then reused, so bindings always get
                // the same instance.
                return _clearFilterCommand ??
                    (_clearFilterCommand =
                     new ExclusiveCommand(async () => await ClearFilter()));
            }
        }

        public ICommand SaveFilterCommand
        {
            get
            {
                return _saveFilterCommand ??
                    (_saveFilterCommand =
                     new ExclusiveCommand(async () => await SaveFilter()));
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public void InitFilter()
        {
            // Edits go to this new instance, not to the manager's Filter object. The manager only
            // receives them through SaveFilter.
            Filter = new MailsFilterData();
            Filter.CopyFrom(_mailManager.Filter);

            // On met à jour les controles
            SelectedTemplate = Filter.MailTemplate;
            // First throws InvalidOperationException if no item matches the filter's state.
            SelectedMailStateItem = MailStateItems.First(item => item.MailState == Filter.MailState);
            // The date fields are taken from the working filter. Their error-message changes reach
            // the page through the handlers subscribed in the setters.
            StartDate = Filter.StartDate;
            EndDate = Filter.EndDate;
        }

        public override Task GoBack()
        {
            // The back press is reported before navigating away.
            _tracker.BackButtonClicked(this);
            return base.GoBack();
        }

        private void HandleStartDateValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only ErrorMessage changes are relayed to the page. Changes to any other property of
            // the field are ignored here.
            if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        private void HandleEndDateValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                RaisePropertyChanged(() => EndDateErrorMessage);
            }
        }

        private Task ClearFilter()
        {
            // The manager's filter is reset and a refresh is started before leaving the page. Any
            // edits in the working filter are discarded.
            _mailManager.ClearFilter();
            _mailManager.StartRefresh();

            _tracker.ClearButtonClicked(this);

            return NavigationService.GoBack(true);
        }

        private Task SaveFilter()
        {
            // If the filter is invalid, this returns an already completed task, which keeps the
            // user on the page. In that case nothing is saved, refreshed or tracked.
            Filter.Validate();
            if (!Filter.IsValid)
            {
                return Task.FromResult(0);
            }

            // The saved filter is the working copy filled in by InitFilter and the setters.
            _mailManager.SaveFilter(Filter);
            _mailManager.StartRefresh();

            _tracker.FilterButtonClicked(this);

            return NavigationService.GoBack(true);
        }
    }
}
