/*
 * Models a statement about sick and birth leave that holds two answer details, with the primary
 * detail exposed as Sick and the secondary as Birth, plus a list of preloaded special situations
 * that may be contested. Read-only properties filter that list by contest state and leave kind.
 * The Can… methods combine those filters with each detail's IsModified flag and IsUserFemale to
 * decide what may be added or uncontested. Clone, CopyFrom and equality extend the base statement
 * with the gender flag and the preloaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
	public class SickAndBirthStatement : EnrichedActualizationStatement<SickAndBirthAnswerDetail, SickAndBirthAnswerDetail>, ISickAndBirthStatement
	{
		public bool IsUserFemale { get; set; }
		public ObservableList<IPreloadedSpecialSituation> PreloadedSpecialSituations { get; set; }

		public bool HasPreloadedLeave =>
			PreloadedSpecialSituations != null && PreloadedSpecialSituations.Count > 0;

		public bool HasContestedPreloadedLeave => PreloadedSpecialSituations?.Any(ps => ps.IsContested) == true;
		public bool HasUncontestedPreloadedLeave => PreloadedSpecialSituations?.Any(ps => !ps.IsContested) == true;

		/// <summary>
		/// A null list yields false rather than throwing; sick leave here means any preloaded entry
		/// that is not maternity leave, as IsSickLeave defines it.
		/// </summary>
		public bool HasUncontestedPreloadedSickLeave =>
			PreloadedSpecialSituations != null && PreloadedSpecialSituations.Any(ps => IsSickLeave(ps) && !ps.IsContested);

		public bool HasUncontestedPreloadedMaternityLeave =>
			PreloadedSpecialSituations != null && PreloadedSpecialSituations.Any(ps => IsMaternityLeave(ps) && !ps.IsContested);

		public IEnumerable<IPreloadedSpecialSituation> ContestedPreloadedLeaves => PreloadedSpecialSituations?.Where(p => p.IsContested);

		public IEnumerable<IPreloadedSpecialSituation> UncontestedPreloadedSickLeaves =>
			PreloadedSpecialSituations?.Where(ps => IsSickLeave(ps) && !ps.IsContested);

		public IEnumerable<IPreloadedSpecialSituation> UncontestedPreloadedMaternityLeaves =>
			PreloadedSpecialSituations?.Where(ps => IsMaternityLeave(ps) && !ps.IsContested);

		public SickAndBirthAnswerDetail Sick
		{
			get => AnswerDetail;
			set => AnswerDetail = value;
		}

		public SickAndBirthAnswerDetail Birth
		{
			get => SecondaryAnswerDetail;
			set => SecondaryAnswerDetail = value;
		}

		public SickAndBirthStatement(string question) : base(question) { }

		protected override void OnAnswerDetailChanged()
		{
			base.OnAnswerDetailChanged();
			// Raises a change for the Sick alias too, so anything bound to Sick refreshes when the
			// underlying AnswerDetail changes.
			OnPropertyChanged("Sick");
		}

		protected override void OnSecondaryAnswerDetailChanged()
		{
			base.OnSecondaryAnswerDetailChanged();
			OnPropertyChanged("Birth");
		}

		public void CopyFrom(ISickAndBirthStatement statement)
		{
			base.CopyFrom(statement);
			IsUserFemale = statement.IsUserFemale;
			// Shares the source's list reference rather than copying it, so later edits to entries
			// show through both statements, unlike Clone.
			PreloadedSpecialSituations = statement.PreloadedSpecialSituations;
		}

		public new ISickAndBirthStatement Clone()
		{
			// A null PreloadedSpecialSituations stays null in the clone, as the counters and filters
			// treat null as empty.
			var clonedItems = PreloadedSpecialSituations?.Select(preloadedLeave => (IPreloadedSpecialSituation)preloadedLeave.Clone());

			// Each preloaded entry and both details are cloned, so the copy can be edited without
			// touching this statement.
			return new SickAndBirthStatement(Question)
			{
				IsUserFemale = IsUserFemale,
				Answer = Answer,
				PreloadedSpecialSituations = clonedItems == null ? null : new ObservableList<IPreloadedSpecialSituation>(clonedItems),
				Sick = (SickAndBirthAnswerDetail)Sick.Clone(),
				Birth = (SickAndBirthAnswerDetail)Birth.Clone()
			};
		}

		public bool HasData()
		{
			return Answer != AnswerState.NOT_ANSWERED;
		}

		public bool CanAddSickLeaveAnswer()
		{
			return !Sick.IsModified;
		}

		public bool CanAddBirthLeaveAnswer()
		{
			// A birth answer needs a female user, no modified Birth detail, and no uncontested
			// preloaded maternity leave, so an accepted preloaded maternity leave blocks a manual
			// one.
			return IsUserFemale && !Birth.IsModified && !HasUncontestedPreloadedMaternityLeave;
		}

		public bool CanUncontestPreloadedLeave(IPreloadedSpecialSituation preloaded)
		{
			// This mirrors CanAddBirthLeaveAnswer: a preloaded maternity leave can't be
			// uncontested while Birth is modified, and any other kind always can.
			return !IsMaternityLeave(preloaded) || !Birth.IsModified;
		}

		public int GetCountSpecialSituations()
		{
			// Only a YES answer counts. Each modified detail then adds one, so the result ranges
			// from 0 to 2; for example, a modified Sick with an unmodified Birth gives 1.
			if (Answer != AnswerState.YES)
				return 0;

			var sSpecialCount = 0;

			if (Sick.IsModified)
			{
				sSpecialCount++;
			}

			if (Birth.IsModified)
			{
				sSpecialCount++;
			}

			return sSpecialCount;
		}

		public int GetCountPreloaded()
		{
			return PreloadedSpecialSituations?.Count ?? 0;
		}

		public int GetCountPreloadedContested()
		{
			return ContestedPreloadedLeaves?.Count() ?? 0;
		}

		public int GetCountPreloadedNotContested()
		{
			// Derived by subtraction; for example, 5 preloaded entries with 2 contested give 3,
			// and a null list gives 0 - 0 = 0.
			return GetCountPreloaded() - GetCountPreloadedContested();
		}

		protected override bool EqualsInternal(IEnrichedActualizationStatement other)
		{
			if (base.EqualsInternal(other))
			{
				// HasPreloadedLeave is compared before the element-wise check in EqualsPreloaded.
				return other is ISickAndBirthStatement statement &&
					   IsUserFemale == statement.IsUserFemale
					   && HasPreloadedLeave == statement.HasPreloadedLeave
					   && EqualsPreloaded(statement.PreloadedSpecialSituations);
			}
			return false;
		}

		private bool EqualsPreloaded(ObservableList<IPreloadedSpecialSituation> otherPreloaded)
		{
			if (PreloadedSpecialSituations == null && otherPreloaded == null)
			{
				return true;
			}
			// Order is ignored: [a, b] equals [b, a]. The check needs equal counts and every entry
			// of the other list to be found in this one through Contains.
			return PreloadedSpecialSituations != null && otherPreloaded != null &&
				   PreloadedSpecialSituations.Count == otherPreloaded.Count &&
				   otherPreloaded.All(preloaded => PreloadedSpecialSituations.Contains(preloaded));
		}

		public override int GetHashCode()
		{
			// XORs the base hash with a combined hash of the gender flag and the preloaded list.
			return base.GetHashCode() ^ this.GetGoodHashCode(IsUserFemale, PreloadedSpecialSituations);
		}

		private bool IsMaternityLeave(IPreloadedSpecialSituation preloadedSpecialSituation)
		{
			var situationSickAndBirth = preloadedSpecialSituation.SpecialSituation as SickAndBirthAnswerDetail;
			return situationSickAndBirth != null && situationSickAndBirth.Type == SickAndBirthAnswerDetailType.MaternityLeave;
		}

		private bool IsSickLeave(IPreloadedSpecialSituation preloadedSpecialSituation)
		{
			var situationSickAndBirth = preloadedSpecialSituation.SpecialSituation as SickAndBirthAnswerDetail;
			// Entries whose SpecialSituation is not a SickAndBirthAnswerDetail count as neither
			// sick nor maternity leave.
			return situationSickAndBirth != null && situationSickAndBirth.Type != SickAndBirthAnswerDetailType.MaternityLeave;
		}
	}
}
