/*
 * Holds the display state of one category entry: its referential detail, an icon looked up from
 * the category code, the command to run on selection, and two strings derived from the
 * completed-question count. UpdateTextNbCompletedQuestions stores the count, rebuilds the visible
 * label and then the accessibility name, which reads that stored count. Calling
 * UpdateAccessibilityName on its own reuses the last stored count. Both string properties raise
 * change notifications only when their value actually differs.
 */
using System.Collections.Generic;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Formaters;
using AppResources = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories.Components
{
    public class CategoryViewModel : ViewModelBase, ICategoryViewModel
    {
        /// <summary>
        /// Last count passed to UpdateTextNbCompletedQuestions; UpdateAccessibilityName reads this
        /// field rather than taking a parameter.
        /// </summary>
        int _nbCompletedQuestions;
        string _textNbCompletedQuestions;
        string _accessibilityName;

        public IReferentialDetail Category { get; private set; }

        public string Icon { get; private set; }

        public ICommand SelectCategoryCommand { get; private set; }

        public CategoryViewModel(IReferentialDetail category, int nbCompletedQuestions, ICommand selectCategoryCommand)
        {
            Category = category;
            SelectCategoryCommand = selectCategoryCommand;
            // Category must already be assigned here because the accessibility name reads
            // Category.Title; a null category throws here.
            UpdateTextNbCompletedQuestions(nbCompletedQuestions);

            Icon = MyJobSearchUtils.GetIconCategory(Category.Code);
        }

        public void UpdateTextNbCompletedQuestions(int nbCompletedQuestions)
        {
            _nbCompletedQuestions = nbCompletedQuestions;

            // A count of zero clears the label to null instead of formatting a "0" text.
            if (nbCompletedQuestions == 0)
            {
                TextNbCompletedQuestions = null;
            }
            else
            {
                TextNbCompletedQuestions = ParameterizedStringFormater.Format(AppResources.DacMyJobSearchCompletedQuestionsLabel, nbCompletedQuestions);
            }

            UpdateAccessibilityName();
        }

        public void UpdateAccessibilityName()
        {
            string nbQuestionsLabel;

            // Zero gives an empty label. One uses the singular resource with the literal word
            // "une" instead of a digit. Any other value, such as 3 or a negative number, uses the
            // plural resource with the number itself.
            switch (_nbCompletedQuestions)
            {
                case 0:
                    nbQuestionsLabel = string.Empty;
                    break;

                case 1:
                    nbQuestionsLabel = string.Format(AppResources.DacMyJobSearchCompletedQuestionAccessibleLabel, "une");
                    break;

                default:
                    nbQuestionsLabel = string.Format(AppResources.DacMyJobSearchCompletedQuestionsAccessibleLabel, _nbCompletedQuestions);
                    break;
            }

            // Combines the title and the count label with the Join extension; when the count is
            // zero the second entry is an empty string.
            AccessibilityName =
            new List<string>
            {
                Category.Title,
                    nbQuestionsLabel
            }.Join();
        }

        #region BindableProperty

        public string TextNbCompletedQuestions
        {
            get { return _textNbCompletedQuestions; }
            private set
            {
                // string.Equals compares by value and accepts nulls, so setting null twice in a
                // row, for example when the count stays at zero, raises no notification.
                if (!string.Equals(_textNbCompletedQuestions, value))
                {
                    _textNbCompletedQuestions = value;
                    RaisePropertyChanged(nameof(TextNbCompletedQuestions));
                }
            }
        }

        public string AccessibilityName
        {
            get { return _accessibilityName; }
            private set
            {
                if (!string.Equals(_accessibilityName, value))
                {
                    _accessibilityName = value;
                    RaisePropertyChanged(nameof(AccessibilityName));
                }
            }
        }
        #endregion
    }
}
