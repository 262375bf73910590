/*
 * Flattens a user status declaration into the form fields sent with a status update. Each event
 * adds its fields only when its answer is YES, except job seeking, which adds an end date and
 * reason code when the answer is NO. Dates are written as day, month and year digits, and numeric
 * strings lose their leading zeros. Repeated work periods get two-digit numbered keys.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Utils;
using System.Collections.Generic;
using System;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Services.StatusUpdate.Utils
{
	public static class UserDeclarationToDictionaryExtensions
	{
		public static Dictionary<string, string> ToDictionary(this IUserStatusDeclaration decl)
		{
			var retVal = new Dictionary<string, string>();

			// A null declaration gives an empty field set instead of an exception.
			if (decl == null)
				return retVal;

			// Only MaternityLeave, Worked and WorkedPeriodically are null-checked, so the other
			// events must be present. Any event answered this way must carry its dates, because
			// each Value is read directly.
			if (decl.InternshipPeriod.Answer == AnswerState.YES)
			{
                retVal.Add("dateDebutStage", decl.InternshipPeriod.DeclarationEvent.StartDate.Value.ToString("ddMMyyyy"));
                retVal.Add("dateFinStage", decl.InternshipPeriod.DeclarationEvent.EndDate.Value.ToString("ddMMyyyy"));
			}

			if (decl.SickLeave.Answer == AnswerState.YES)
			{
                retVal.Add("dateDebutMaladie", decl.SickLeave.DeclarationEvent.StartDate.Value.ToString("ddMMyyyy"));
                retVal.Add("dateFinMaladie", decl.SickLeave.DeclarationEvent.EndDate.Value.ToString("ddMMyyyy"));
			}

			if (decl.MaternityLeave != null && decl.MaternityLeave.Answer == AnswerState.YES)
			{
                retVal.Add("dateDebutMaternite", decl.MaternityLeave.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
			}

			if (decl.Retirement.Answer == AnswerState.YES)
			{
                retVal.Add("dateRetraite", decl.Retirement.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
			}

			if (decl.Disability.Answer == AnswerState.YES)
			{
                retVal.Add("dateInvalidite", decl.Disability.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
			}

			if (decl.LookingForAJob.Answer == AnswerState.NO)
			{
                retVal.Add("dateFinRech", decl.LookingForAJob.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
				retVal.Add("motifFinRech", StopLookingForAJobReasonHelper.GetReasonCode(decl.LookingForAJob.DeclarationEvent.Reason.Value));
			}

			if (decl.Worked != null && decl.Worked.Answer == AnswerState.YES)
			{
				// TrimStart removes only leading zeros: "00150" becomes "150", while "000" becomes
				// an empty string that is still added.
				if (!String.IsNullOrEmpty(decl.Worked.DeclarationEvent.Salary.Value))
					retVal.Add("montSalaire", String.Format("{0}", decl.Worked.DeclarationEvent.Salary.Value.TrimStart(new char[] { '0' })));
				if (!String.IsNullOrEmpty(decl.Worked.DeclarationEvent.WorkedHours.Value))
					retVal.Add("nbHeuresTrav", String.Format("{0}", decl.Worked.DeclarationEvent.WorkedHours.Value.TrimStart(new char[] { '0' })));
			}

			if (decl.WorkedPeriodically != null && decl.WorkedPeriodically.Answer == AnswerState.YES)
			{
				// Numbering starts at 1, and the 0# format pads it, so period 1 gives "debut01"
				// and period 12 gives "debut12". Null periods are skipped before i increments,
				// which keeps the numbers contiguous.
				var i = 1;
				foreach(var prd in decl.WorkedPeriodically.DeclarationEvent)
				{
					if (null == prd)
						continue;
                    // Only the day of the month is sent for each period's start and end.
                    retVal.Add(String.Format("debut{0:0#}", i), prd.StartDate.Value.ToString("dd"));
                    retVal.Add(String.Format("fin{0:0#}", i), prd.EndDate.Value.ToString("dd"));

					if(!String.IsNullOrEmpty(prd.WorkTimeHours.Value))
						retVal.Add(String.Format("heures{0:0#}", i), String.Format("{0}", prd.WorkTimeHours.Value.TrimStart(new char[] { '0' })));
					if (!String.IsNullOrEmpty(prd.CachetCount.Value))
						retVal.Add(String.Format("cachets{0:0#}", i), String.Format("{0}", prd.CachetCount.Value.TrimStart(new char[] { '0' })));
					if (!String.IsNullOrEmpty(prd.Salary.Value))
						retVal.Add(String.Format("remuneration{0:0#}", i), String.Format("{0}", (Int32)(100m * prd.Salary.Value.TrimStart(new char[] { '0' }).ToDecimal(0))));
					if (!String.IsNullOrEmpty(prd.Employer.Value))
						retVal.Add(String.Format("employeur{0:0#}", i), String.Format("{0}", prd.Employer.Value));

					i++;
				}
			}

			return retVal;
		}
	}
}
