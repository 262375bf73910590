/*
 * Flattens a user's status declaration into string key/value pairs named after the service's
 * fields. ToDictionary runs one loader per declaration section, and each loader adds keys only
 * when that section's answer triggers it. A null declaration, or answers that trigger nothing,
 * therefore give an empty dictionary. Dates are written as ddMMyyyy, numeric strings lose leading
 * zeroes, and worked periods get keys numbered 01, 02 and so on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Utils;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Utils
{
    public static class UserDeclarationToDictionaryExtensions
    {
        public static Dictionary<string, string> ToDictionary(this IUserStatusDeclaration decl)
        {
            var dict = new Dictionary<string, string>();
            if (decl == null)
                return dict;
            
            // Each loader writes its own keys, so no two loaders collide and Add never throws for
            // a duplicate within one call.
            LoadInternshipPeriod(decl, dict);
            LoadSickLeave(decl, dict);
            LoadMaternityLeave(decl, dict);
            LoadRetirement(decl, dict);
            LoadDisability(decl, dict);
            LoadLookingForAJob(decl, dict);
            LoadWorked(decl, dict);
            LoadWorkedPeriodically(decl, dict);

            return dict;
        }

        private static void LoadInternshipPeriod(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            // Only a YES answer adds keys, and both dates are then read through .Value, so they
            // must be set. This section is dereferenced without a null check, as are sick leave,
            // retirement, disability and job search. Maternity, worked and periodic work use ?.
            // and may be null.
            if (decl.InternshipPeriod.Answer != AnswerState.YES) return;

            // ddMMyyyy runs the day, the month and the four-digit year together into eight digits
            // with no separators.
            dict.Add("dateDebutStage", decl.InternshipPeriod.DeclarationEvent.StartDate.Value.ToString("ddMMyyyy"));
            dict.Add("dateFinStage", decl.InternshipPeriod.DeclarationEvent.EndDate.Value.ToString("ddMMyyyy"));
        }

        private static void LoadSickLeave(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            if (decl.SickLeave.Answer != AnswerState.YES) return;

            dict.Add("dateDebutMaladie", decl.SickLeave.DeclarationEvent.StartDate.Value.ToString("ddMMyyyy"));
            dict.Add("dateFinMaladie", decl.SickLeave.DeclarationEvent.EndDate.Value.ToString("ddMMyyyy"));
        }

        private static void LoadMaternityLeave(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            // ?. turns a null section into a null answer, which is not YES, so the section is
            // skipped.
            if (decl.MaternityLeave?.Answer != AnswerState.YES) return;
            dict.Add("dateDebutMaternite", decl.MaternityLeave.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
        }

        private static void LoadRetirement(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            if (decl.Retirement.Answer != AnswerState.YES) return;

            dict.Add("dateRetraite", decl.Retirement.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
        }

        private static void LoadDisability(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            if (decl.Disability.Answer != AnswerState.YES) return;

            dict.Add("dateInvalidite", decl.Disability.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
        }

        private static void LoadLookingForAJob(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            // The trigger is reversed here: a NO answer writes the job-search end date and the
            // reason code.
            if (decl.LookingForAJob.Answer != AnswerState.NO) return;

            dict.Add("dateFinRech", decl.LookingForAJob.DeclarationEvent.Date.Value.ToString("ddMMyyyy"));
            dict.Add("motifFinRech", StopLookingForAJobReasonHelper.GetReasonCode(decl.LookingForAJob.DeclarationEvent.Reason.Value));
        }

        private static void LoadWorked(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            if (decl.Worked?.Answer != AnswerState.YES) return;

            // An empty salary or hours string adds no key. A value made only of zeroes trims to an
            // empty string but is still added.
            if (!string.IsNullOrEmpty(decl.Worked.DeclarationEvent.Salary.Value))
            {
                dict.Add("montSalaire", $"{decl.Worked.DeclarationEvent.Salary.Value.TrimStart(new char[] { '0' })}");
            }

            if (!string.IsNullOrEmpty(decl.Worked.DeclarationEvent.WorkedHours.Value))
            {
                dict.Add("nbHeuresTrav", $"{decl.Worked.DeclarationEvent.WorkedHours.Value.TrimStart(new char[] { '0' })}");
            }
        }

        private static void LoadWorkedPeriodically(IUserStatusDeclaration decl, IDictionary<string, string> dict)
        {
            if (decl.WorkedPeriodically?.Answer != AnswerState.YES) return;

            var i = 1;
            // The event is cast to Collection<WorkPeriodDeclarationEvent>, so any other type
            // throws InvalidCastException.
            foreach (WorkPeriodDeclarationEvent evt in (Collection<WorkPeriodDeclarationEvent>)decl.WorkedPeriodically.DeclarationEvent)
            {
                // Skipping a null entry does not advance i, so suffixes stay contiguous: periods
                // A, null, B get 01 and 02.
                if (evt == null) continue;
                
                // The format 0# pads to at least two digits: 1 gives "01", 12 gives "12" and 100
                // gives "100". Only the day of each bound is sent.
                dict.Add($"debut{i:0#}", evt.StartDate.Value.ToString("dd"));
                dict.Add($"fin{i:0#}", evt.EndDate.Value.ToString("dd"));

                if (!string.IsNullOrEmpty(evt.WorkTimeHours.Value))
                {
                    dict.Add($"heures{i:0#}", $"{evt.WorkTimeHours.Value.TrimStart(new char[] { '0' })}");
                }

                if (!string.IsNullOrEmpty(evt.CachetCount.Value))
                {
                    dict.Add($"cachets{i:0#}", $"{evt.CachetCount.Value.TrimStart(new char[] { '0' })}");
                }

                if (!string.IsNullOrEmpty(evt.Salary.Value))
                {
                    // Pay is sent in hundredths: the parsed decimal is multiplied by 100 and the
                    // int cast truncates, so a parsed 12.505 becomes 1250.
                    dict.Add($"remuneration{i:0#}", $"{(int)(100 * evt.Salary.Value.TrimStart(new char[] { '0' }).ToDecimal())}");
                }

                if(!string.IsNullOrEmpty(evt.Employer.Value))
                {
                    // Employer text is sent unchanged, with no zero trimming.
                    dict.Add($"employeur{i:0#}", $"{evt.Employer.Value}");
                }

                ++i;
            }
        }
    }
}
