/*
 * Builds a read-only list of worked-period declarations. Each time a new collection is bound, the
 * list is rebuilt from scratch: one ISWorkedPeriodCell per entry, with a thin separator between
 * neighbouring cells. The last cell then gets its own rounded border. The rebuild runs only when
 * the property value changes; nothing here listens for items added to or removed from a collection
 * that is already bound.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List.Component;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Summary.Component
{
    public class StatusUpdateISSummaryStatementList : ZaltevanStackLayout
    {
        public StatusUpdateISSummaryStatementList()
        {
            BorderRadius = 3;
            BorderWidth = UIConstants.OnePixel;
            BorderColor = UIConstants.STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR;
            // Of the four corner flags, only the last two are set, so the radius applies to just
            // those corners.
            BorderRadiusPosition = new BorderRadiusPosition(false, false, true, true);
            BackgroundColor = UIConstants.STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR;
            Spacing = 0;
            // The one-pixel padding keeps every child inset by the width of the border.
            Padding = new Thickness(UIConstants.OnePixel);
        }

        /// <summary>
        /// The property-changed callback passes the new value straight to UpdateScreen. Assigning
        /// null therefore clears the list instead of failing.
        /// </summary>
        public static readonly BindableProperty WorkPeriodDeclarationListProperty = BindableProperty.Create(nameof(WorkPeriodDeclarationList), typeof(ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>), typeof(StatusUpdateISSummaryStatementList), default(ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => { ((StatusUpdateISSummaryStatementList)bindable).UpdateScreen((ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>)newValue); }, null, null);

        public ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> WorkPeriodDeclarationList
        {
            get => (ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>)GetValue(WorkPeriodDeclarationListProperty);
            set => SetValue(WorkPeriodDeclarationListProperty, value);
        }

        /// <summary>
        /// Children are cleared first so repeated assignments never pile up old cells. A null or
        /// empty collection leaves the container empty.
        /// </summary>
        protected void UpdateScreen(ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> workPeriodDeclarationList)
        {
            Children.Clear();

            if (workPeriodDeclarationList != null && workPeriodDeclarationList.Count > 0)
            {
                // The variable is declared outside the loop so that afterwards it still points at
                // the last cell added.
                ISWorkedPeriodCell cell = null;
                foreach (var declaration in workPeriodDeclarationList)
                {
                    // A separator goes in only once a cell already exists. For three declarations
                    // the children are cell, separator, cell, separator, cell: five views in all.
                    if (Children.Count > 0)
                    {
                        Children.Add(GenerateSeparator());
                    }
                    cell = new ISWorkedPeriodCell();
                    // The displayed index is one-based, so a declaration with Index 0 is shown as
                    // 1.
                    cell.Index = declaration.Index + 1;
                    cell.EmployerName = declaration.Employer.Value;
                    cell.StartDate = declaration.StartDate.Value;
                    cell.EndDate = declaration.EndDate.Value;
                    cell.Salary = declaration.Salary.Value;
                    cell.CachetCount = declaration.CachetCount.Value;
                    cell.WorkedTime = declaration.WorkTimeHours.Value;
                    // The edit icon is hidden for every cell in this list.
                    cell.EditIconIsVisible = false;
                    cell.BackgroundColor = UIConstants.STATUS_UPDATE_SUMMARY_IS_BACKGROUND_COLOR;
                    cell.Padding = new Thickness(15, 0, 15, 0);
                    Children.Add(cell);
                }
                // This is reached only when the loop added at least one cell, and only that final
                // cell gets the border.
                if (cell != null)
                {
                    cell.BorderRadius = 3;
                    cell.BorderWidth = UIConstants.OnePixel;
                    cell.BorderColor = UIConstants.BACKGROUND_COLOR;
                }
            }
        }

        /// <summary>
        /// Returns a one-pixel line with the same 15-unit horizontal inset as the cells.
        /// </summary>
        View GenerateSeparator()
        {
            return new StackLayout()
            {
                Padding = new Thickness(15, 0, 15, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new BoxView
                    {
                        BackgroundColor = UIConstants.SEPARATOR_COLOR,
                        HeightRequest = UIConstants.OnePixel,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    }
                }
            };
        }
    }
}
