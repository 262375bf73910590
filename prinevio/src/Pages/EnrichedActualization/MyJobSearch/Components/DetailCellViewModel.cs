/*
 * View model for one question row in a job search list, pairing a referential entry with the
 * user's answer, which may be null when the question is unanswered. The constructor derives its
 * flags once, then builds the completed-count label and the spoken name.
 * UpdateTextNbCompletedItems can be called later to refresh the count, and it always rebuilds the
 * spoken name, so that name follows the count. The selected, preloaded and attribute flags are
 * read-only and keep their constructor values.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Formaters;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
   public class DetailCellViewModel : ViewModelBase, IDetailCellViewModel
   {
      /// <summary>
      /// Question concernée
      /// </summary>
      public IReferentialDetail Referential { get; }

      /// <summary>
      /// Réponses sélectionnées
      /// </summary>
      public IJobSearchAnswerDetail AnswerDetail { get; }

      public bool HasAttributes { get; }

      public bool HasDetails { get; }

      /// <summary>
      /// The last count given, kept so that UpdateAccessibilityName can read it.
      /// </summary>
      int _nbCompletedItems;

      public string TextNbCompletedItems { get; private set; }

      string _preloadedText;
      public string AccessibilityName { get; private set; }

      public bool IsSelected { get; }

      public bool IsPreloaded { get; }

      public ICommand SelectCommand { get; }

      public DetailCellViewModel(IReferentialDetail referential, IJobSearchAnswerDetail answerDetail, ICommand selectCommand)
      {
         Referential = referential;
         AnswerDetail = answerDetail;
         // An unanswered question has no attributes.
         HasAttributes = AnswerDetail?.HasAttributes() ?? false;
         // Referential must be non-null because it is dereferenced here.
         HasDetails = !Referential.Details.IsNullOrEmpty();
         AccessibilityName = Referential.Title?.FormatAccessible();
         SelectCommand = selectCommand;
         IsPreloaded = AnswerDetail?.IsPreloaded ?? false;
         // IsPreloaded must be set before this call because BuildIsSelected reads it. This call
         // must come before the next one because the spoken name reads IsSelected.
         IsSelected = BuildIsSelected();
         UpdateTextNbCompletedItems(AnswerDetail?.GetCountCompleted() ?? 0);
      }

      public string PreloadedText
      {
         get
         {
            return _preloadedText;
         }
         set
         {
            if (_preloadedText != value)
            {
               _preloadedText = value;
               RaisePropertyChanged(nameof(PreloadedText));
            }
         }
      }

      public bool IsContested
      {
         get
         {
            // An unanswered question counts as not contested.
            return AnswerDetail?.IsContested ?? false;
         }
         private set
         {
            if (AnswerDetail.IsContested != value)
            {
               AnswerDetail.IsContested = value;
               RaisePropertyChanged(nameof(IsContested));
            }
         }
      }

      /// <summary>
      /// Checks are applied in order. No answer means not selected. A preloaded answer is selected
      /// unless it is contested. If the question has attributes, the row is selected only when the
      /// answer has some. If the question has details, at least one detail must be completed. A
      /// question with neither is selected as soon as any answer exists.
      /// </summary>
      bool BuildIsSelected()
      {
         if (AnswerDetail == null)
         {
            return false;
         }

         if (IsPreloaded)
         {
            return !IsContested;
         }

         if (Referential.HasAttribute())
         {
            return AnswerDetail.HasAttributes();
         }

         return !(Referential.HasDetails() && AnswerDetail.GetCountCompleted() <= 0);
      }

      public void UpdateTextNbCompletedItems(int nbCompletedItems)
      {
         _nbCompletedItems = nbCompletedItems;
         // For example, a count of 3 on a question with details that is not preloaded gives the
         // formatted label with 3. A count of 0, or a preloaded answer, gives null and hides the
         // label.
         if ((HasAttributes || HasDetails) && nbCompletedItems != 0 && !IsPreloaded)
         {
            TextNbCompletedItems = ParameterizedStringFormater.Format(AppResources.DacMyJobSearchCompletedQuestionsLabel, nbCompletedItems);
         }
         else
         {
            TextNbCompletedItems = null;
         }
         RaisePropertyChanged(nameof(TextNbCompletedItems));

         UpdateAccessibilityName();
      }

      public void UpdateAccessibilityName()
      {
         string countReport = string.Empty;
         string selectedReport = string.Empty;
         if (!IsPreloaded)
         {
            // A count of 1 uses the singular resource with the word "une". A count of 0 reports
            // "sélectionné" only for a plain selected question. Any other count, negative
            // included, uses the plural resource with the number.
            switch (_nbCompletedItems)
            {
               case 0:
                  if (!HasDetails && !HasAttributes && IsSelected)
                  {
                     selectedReport = "sélectionné";
                  }
                  break;
               case 1:
                  countReport = string.Format(AppResources.DacMyJobSearchCompletedQuestionAccessibleLabel, "une");
                  break;
               default:
                  countReport = string.Format(AppResources.DacMyJobSearchCompletedQuestionsAccessibleLabel, _nbCompletedItems);
                  break;
            }
         }
         else
         {
            // Preloaded rows announce their contested or preloaded status instead of a count.
            selectedReport = IsContested ? AppResources.DacJobSearchContestedStatusLabel : AppResources.DacJobSearchPreloadedStatusLabel;
         }

         // The parts are joined in the order status, title, count.
         AccessibilityName = new List<string>
         {
            selectedReport,
            Referential.Title,
            countReport
         }.Join();
      }

   }
}
