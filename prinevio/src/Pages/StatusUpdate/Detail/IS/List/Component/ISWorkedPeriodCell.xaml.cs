/*
 * Displays one worked period from bound values. Seven of the bindable properties share
 * OnContentChanged, which rebuilds every label from all current values, so the order in which
 * bindings arrive does not matter; the edit icon flag only toggles the icon's visibility. The
 * constructor fills the labels once, before any binding. At that point Index is 0, the strings are
 * null and render as empty text, and both dates show the DateTime minimum.
 */
using System;
using NormeZo.Commons.Components;
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.List.Component
{
    /// <summary>
    /// One declared work period: "index - employer", the dates, the hours and fees, and the gross
    /// salary. Every property rewrites the labels it feeds.
    /// </summary>
    public partial class ISWorkedPeriodCell : ZaltevanStackLayout
    {
        public static readonly BindableProperty IndexProperty = BindableProperty.Create(nameof(Index), typeof(int), typeof(ISWorkedPeriodCell), 0, propertyChanged: OnContentChanged);
        public static readonly BindableProperty EmployerNameProperty = BindableProperty.Create(nameof(EmployerName), typeof(string), typeof(ISWorkedPeriodCell), null, propertyChanged: OnContentChanged);
        public static readonly BindableProperty StartDateProperty = BindableProperty.Create(nameof(StartDate), typeof(DateTime), typeof(ISWorkedPeriodCell), default(DateTime), propertyChanged: OnContentChanged);
        public static readonly BindableProperty EndDateProperty = BindableProperty.Create(nameof(EndDate), typeof(DateTime), typeof(ISWorkedPeriodCell), default(DateTime), propertyChanged: OnContentChanged);
        public static readonly BindableProperty SalaryProperty = BindableProperty.Create(nameof(Salary), typeof(string), typeof(ISWorkedPeriodCell), null, propertyChanged: OnContentChanged);
        public static readonly BindableProperty CachetCountProperty = BindableProperty.Create(nameof(CachetCount), typeof(string), typeof(ISWorkedPeriodCell), null, propertyChanged: OnContentChanged);
        public static readonly BindableProperty WorkedTimeProperty = BindableProperty.Create(nameof(WorkedTime), typeof(string), typeof(ISWorkedPeriodCell), null, propertyChanged: OnContentChanged);
        /// <summary>
        /// Xamarin.Forms does not call propertyChanged for the default value, so until this
        /// property is set the icon keeps the visibility given in the XAML.
        /// </summary>
        public static readonly BindableProperty EditIconIsVisibleProperty = BindableProperty.Create(nameof(EditIconIsVisible), typeof(bool), typeof(ISWorkedPeriodCell), true,
            propertyChanged: (bindable, oldValue, newValue) => ((ISWorkedPeriodCell)bindable).EditIcon.IsVisible = (bool)newValue);

        public ISWorkedPeriodCell()
        {
            // Creates the labels that UpdateLabels writes to, so it must run first.
            InitializeComponent();
            UpdateLabels();
        }

        public int Index
        {
            get => (int)GetValue(IndexProperty);
            set => SetValue(IndexProperty, value);
        }

        public string EmployerName
        {
            get => (string)GetValue(EmployerNameProperty);
            set => SetValue(EmployerNameProperty, value);
        }

        public DateTime StartDate
        {
            get => (DateTime)GetValue(StartDateProperty);
            set => SetValue(StartDateProperty, value);
        }

        public DateTime EndDate
        {
            get => (DateTime)GetValue(EndDateProperty);
            set => SetValue(EndDateProperty, value);
        }

        public string Salary
        {
            get => (string)GetValue(SalaryProperty);
            set => SetValue(SalaryProperty, value);
        }

        public string CachetCount
        {
            get => (string)GetValue(CachetCountProperty);
            set => SetValue(CachetCountProperty, value);
        }

        public string WorkedTime
        {
            get => (string)GetValue(WorkedTimeProperty);
            set => SetValue(WorkedTimeProperty, value);
        }

        public bool EditIconIsVisible
        {
            get => (bool)GetValue(EditIconIsVisibleProperty);
            set => SetValue(EditIconIsVisibleProperty, value);
        }

        /// <summary>
        /// Static because property callbacks get the instance as a BindableObject; it casts back
        /// and rebuilds all labels, not only the one that changed.
        /// </summary>
        private static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ISWorkedPeriodCell)bindable).UpdateLabels();
        }

        private void UpdateLabels()
        {
            // The separator comes from resources, so the title is the index, that text and the
            // employer name; with a null name it ends at the separator.
            TitleLabel.Text = $"{Index}{AppResources.StatusUpdateISWorkedPeriodEmployerNameAndIndexSeparator}{EmployerName}";
            // In the dd/MM/yyyy pattern the slash is the current culture's date separator, and day
            // and month are zero-padded to two digits.
            PeriodLabel.Text = $"{AppResources.StatusUpdateISWorkedPeriodFrom} {StartDate:dd/MM/yyyy} {AppResources.StatusUpdateISWorkedPeriodTo} {EndDate:dd/MM/yyyy}";
            WorkedTimeLabel.Text = $"{AppResources.StatusUpdateISWorkingTime} : {WorkedTime} - {CachetCount} {AppResources.StatusUpdateISAccessibilityCachet}";
            // Screen readers get a name of their own, worked time then cachet count with spoken
            // words, instead of the visible text with its colon and dash.
            AutomationProperties.SetName(WorkedTimeLabel, $"{WorkedTime} {AppResources.StatusUpdateISAccessibilityWorkingTime}, {CachetCount} {AppResources.StatusUpdateISAccessibilityCachet}");
            // Salary arrives as text and is shown as given with a euro sign appended; no number
            // formatting happens here.
            SalaryLabel.Text = $"{AppResources.StatusUpdateISSalary} : {Salary} €";
        }
    }
}
