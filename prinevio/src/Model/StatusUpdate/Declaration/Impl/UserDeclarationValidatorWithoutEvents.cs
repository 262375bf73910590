/*
 * Decides which statements of a status declaration are mandatory when the status update runs
 * without events, and checks the answers. The map is filled once in Init and never changed
 * afterwards, with LookingForAJob always mandatory. Validate does more than check that statements
 * are answered: it passes only when every other mandatory statement is answered NO and
 * LookingForAJob is answered YES.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.User;
using NormeZo.Utils.Extensions.Objects;
using NormeZo.Commons;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Impl
{
    public class UserDeclarationValidatorWithoutEvents : IUserStatusDeclarationValidator
    {
        private readonly IPeUser _user;
        private readonly IUserStatusDeclaration _declaration;
        private Dictionary<IStatusStatement, bool> _mandatoryStatementMap;

        public UserDeclarationValidatorWithoutEvents(IPeUser user, IUserStatusDeclaration declaration = null)
        {
            _user = user;
            // With no declaration passed, the user's current declaration is used.
            _declaration = declaration ?? _user.CurrentDeclaration;
            Init();
        }

        private IStatusStatement WorkedStatement
        {
            get
            {
                // Periodic showbiz workers are checked on WorkedPeriodically instead of Worked.
                return _user.UserInfo.IsPeriodicShowbizWorker() ? _declaration.WorkedPeriodically : _declaration.Worked;
            }
        }

        private void Init()
        {
            _mandatoryStatementMap = new Dictionary<IStatusStatement, bool>
            {
                { WorkedStatement, true },
                { _declaration.TrainingWithoutEvents, true },
                { _declaration.SickLeave, true },
                { _declaration.Disability, true },
                { _declaration.Retirement, true },
                { _declaration.MaternityLeave, _user.UserInfo.IsAFemale() },
                { _declaration.InternshipPeriod, true },
                { _declaration.LookingForAJob, true }
            };

            // Indemnify category 4 or 5 makes InternshipPeriod optional.
            if ((_user.UserInfo.IndemnifyCategory == 4) || (_user.UserInfo.IndemnifyCategory == 5)) {
                _mandatoryStatementMap[_declaration.InternshipPeriod] = false;
            }
        }

        public bool MustDeclare(IStatusStatement statement)
        {
            // The mandatory set depends only on what Init built, so the result for a statement
            // does not change with answers.
            return MandatoryStatements.Contains(statement);
        }

        /// <summary>
        /// Check that declarations are fill in
        /// </summary>
        public bool Validate()
        {
            foreach (var statement in MandatoryStatements) {
                // Any answer other than NO fails here, whether it is YES or NotAnswered. For
                // example, Worked answered YES makes Validate return false.
                if (statement != _declaration.LookingForAJob &&
                    statement.Answer != AnswerState.NO) {
                    return false;
                }
            }

            // Only for looking for a job.
            if (_declaration.LookingForAJob.Answer != AnswerState.YES) {
                // LookingForAJob must be exactly YES; NO or NotAnswered fails.
                return false;
            }

            return true;
        }

        /// <summary>
        /// List of dynamical mandatory Status Statements 
        /// </summary>
        public IList<IStatusStatement> MandatoryStatements
        {
            get
            {
                // Unlike the with-events validator, reading this does not modify the map.
                return _mandatoryStatementMap.Keys.Where(
                    key => _mandatoryStatementMap[key] == true).ToList();
            }
        }
    }
}
