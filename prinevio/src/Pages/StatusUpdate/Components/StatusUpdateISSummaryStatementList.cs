/*
 * Builds a bordered summary of work periods inside one ExpandableView. The constructor sets the
 * container's border, padding and background and adds the ExpandableView as its only child.
 * Assigning WorkPeriodDeclarationList rebuilds that child's content: one ISWorkedPeriodCell per
 * period, a separator line between neighbouring cells, and a border on the last cell only. The
 * rebuild happens only when a collection is assigned to the property; the shown code never
 * subscribes to changes inside the collection.
 */
using NormeZo.Commons.Components;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List.Component;

using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    public class StatusUpdateISSummaryStatementList : ZaltevanStackLayout
    {
        public SeldeTo.Core.Component.ExpandableView ExpandableView { get; private set; }

        /// <summary>
        /// Reads straight through to ExpandableView, which the constructor always sets, so it is
        /// non-null once the object is built.
        /// </summary>
        public bool ExpandableViewIsExpanded //needed to propagate the accessibility
        { get => this.ExpandableView.IsExpanded; }

        public StatusUpdateISSummaryStatementList()
        {

            this.BorderRadius = 3;
            this.BorderWidth = UIConstants.OnePixel;
            this.BorderColor = UIConstants.STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR;
            this.BorderRadiusPosition = new BorderRadiusPosition(false, false, true, true);
            this.BackgroundColor = UIConstants.STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR;
            this.Spacing = 0;
            // The one-pixel padding insets the ExpandableView so the container's one-pixel border
            // stays visible around it.
            this.Padding =  new Thickness(UIConstants.OnePixel);

            this.ExpandableView = new SeldeTo.Core.Component.ExpandableView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            // Every generated cell and separator is added to ExpandableView, never directly to
            // this stack.
            this.Children.Add(this.ExpandableView);
        }

        /*
     * WorkPeriodDeclarationList
     */
        public static readonly BindableProperty WorkPeriodDeclarationListProperty = BindableProperty.Create(
            propertyName: nameof(WorkPeriodDeclarationList),
            returnType: typeof(ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>),
            declaringType: typeof(StatusUpdateISSummaryStatementList),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                // As a propertyChanging callback this runs before the value is stored, so the new
                // collection is passed to UpdateScreen explicitly.
                StatusUpdateISSummaryStatementList stack = (StatusUpdateISSummaryStatementList)bindable;
                stack.UpdateScreen((ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>)newValue);
            });

        public ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> WorkPeriodDeclarationList
        {
            get => (ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>)GetValue(WorkPeriodDeclarationListProperty);
            set => SetValue(WorkPeriodDeclarationListProperty, value);
        }

        protected void UpdateScreen(ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> workPeriodDeclarationList)
        {
            // Clearing first means a null or empty list leaves the view empty and never shows
            // stale cells.
            this.ExpandableView.Children.Clear();

            if (workPeriodDeclarationList != null && workPeriodDeclarationList.Count > 0)
            {
                // Declared outside the loop so that, after the loop, it still references the last
                // cell created.
                ISWorkedPeriodCell isWorkedPeriodCell = null;

                foreach (WorkPeriodDeclarationEvent workPeriod in workPeriodDeclarationList)
                {
                    // Adds a separator before every cell except the first; three periods give
                    // cell, separator, cell, separator, cell, five children in all.
                    if (this.ExpandableView.Children.Count > 0)
                    {
                        this.ExpandableView.Children.Add(this.GenerateSeparator());
                    }

                    isWorkedPeriodCell = new ISWorkedPeriodCell();

                    // Shifts the zero-based Index to one-based numbering, e.g. Index 0 shows as 1.
                    isWorkedPeriodCell.Index = workPeriod.Index + 1;
                    isWorkedPeriodCell.EmployerName = workPeriod.Employer.Value;
                    isWorkedPeriodCell.StartDate = workPeriod.StartDate.Value;
                    isWorkedPeriodCell.EndDate = workPeriod.EndDate.Value;
                    isWorkedPeriodCell.Salary = workPeriod.Salary.Value;
                    isWorkedPeriodCell.CachetCount = workPeriod.CachetCount.Value;
                    isWorkedPeriodCell.WorkedTime = workPeriod.WorkTimeHours.Value;

                    isWorkedPeriodCell.BackgroundColor = UIConstants.STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR;

                    isWorkedPeriodCell.Padding = new Thickness(15, 0, 15, 0);
                    // The edit icon is hidden for every cell in this list.
                    isWorkedPeriodCell.EditIconIsVisible = false;
                    this.ExpandableView.Children.Add(isWorkedPeriodCell);
                }
                // Non-null whenever the loop ran at least once, which the Count check guarantees;
                // only the last cell gets the rounded border, in a different colour from the other
                // cells.
                if (isWorkedPeriodCell != null)
                {
                    isWorkedPeriodCell.BorderRadius = 3;
                    isWorkedPeriodCell.BorderWidth = UIConstants.OnePixel;
                    isWorkedPeriodCell.BorderColor = UIConstants.BACKGROUND_COLOR;
                }
            }
        }

        /// <summary>
        /// Wraps a one-pixel BoxView in a stack with the same 15-unit side padding as the cells, so
        /// the line lines up with the cell content.
        /// </summary>
        private Xamarin.Forms.View GenerateSeparator()
        {
            StackLayout stackLayout = new StackLayout
            {
                Padding = new Thickness(15, 0, 15, 0),
                Children =
                {
                    new BoxView
                    {
                        BackgroundColor = UIConstants.SEPARATOR_COLOR,
                        HeightRequest = UIConstants.OnePixel,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            return stackLayout;
        }
    }
}
