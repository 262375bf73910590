/*
 * Decides which statements of a status declaration must be answered when the status update runs
 * with events, and checks that they are. Init builds a map of each statement to its mandatory flag
 * once, at construction. The MandatoryStatements getter then rewrites the LookingForAJob flag from
 * the current TrainingWithEvents answer on every read. MustDeclare and Validate both go through
 * that getter, so they always see the latest answers.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.User;
using NormeZo.Utils.Extensions.Objects;
using NormeZo.Commons;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Impl 
{
    public class UserDeclarationValidatorWithEvents : IUserStatusDeclarationValidator
    {
        private readonly IPeUser _user;
        private readonly IUserStatusDeclaration _declaration;
        /// <summary>
        /// Keys are the statement objects themselves and true marks a mandatory one; the collection
        /// initializer uses Add, so two properties returning the same instance would throw.
        /// </summary>
        private Dictionary<IStatusStatement, bool> _mandatoryStatementMap;

        public UserDeclarationValidatorWithEvents(IPeUser user, IUserStatusDeclaration declaration = null)
        {
            _user = user;
            // With no declaration passed, the user's current declaration is used.
            _declaration = declaration ?? _user.IfNotNull(_ => _user.CurrentDeclaration, null);
            Init();
        }

        private IStatusStatement WorkedStatement
        {
            get 
            {
                // Periodic showbiz workers are checked on WorkedPeriodically instead of Worked,
                // and only the chosen one enters the map.
                return _user.UserInfo.IsPeriodicShowbizWorker() ? _declaration.WorkedPeriodically : _declaration.Worked;
            }
        }

        private void Init()
        {
            _mandatoryStatementMap = new Dictionary<IStatusStatement, bool>
            {
                { WorkedStatement, true },
                { _declaration.TrainingWithEvents, true },
                { _declaration.SickLeave, true },
                { _declaration.Disability, true },
                { _declaration.Retirement, true },
                { _declaration.MaternityLeave, _user.UserInfo.IsAFemale() },
                { _declaration.InternshipPeriod, true },
                { _declaration.LookingForAJob, false }     // depend
            };

            // Indemnify category 4 or 5 makes InternshipPeriod optional; every other category
            // keeps it mandatory.
            if ((_user.UserInfo.IndemnifyCategory == 4) || (_user.UserInfo.IndemnifyCategory == 5)) {
                _mandatoryStatementMap[_declaration.InternshipPeriod] = false;
            }
        }

        public bool MustDeclare(IStatusStatement statement)
        {
            return MandatoryStatements.Contains(statement);
        }

        /// <summary>
        /// Check that declarations are fill in
        /// </summary>
        public bool Validate()
        {
            // Handle the normal statemnts
            foreach (var statement in MandatoryStatements) {
                // Only NotAnswered fails; YES and NO both count as answered.
                if (statement.Answer == AnswerState.NotAnswered) {
                    return false;
                }
            }

            // User want to work or he has no event (involving no search)
            if ((_declaration.TrainingWithEvents.Answer == AnswerState.NO) &&
                (_declaration.LookingForAJob.Answer == AnswerState.NotAnswered)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// List of dynamical mandatory Status Statements 
        /// </summary>
        public IList<IStatusStatement> MandatoryStatements
        {
            // The getter writes to the map. For example, training answered NO includes
            // LookingForAJob, while YES or NotAnswered leaves it out.
            get
            {
                // after the reset of user answer, LookingForAJob could been not mandatory
                _mandatoryStatementMap[_declaration.LookingForAJob] = _declaration.TrainingWithEvents.Answer == AnswerState.NO;

                // Each read returns a new list built from the map's current flags.
                return _mandatoryStatementMap.Keys.Where(
                    key => _mandatoryStatementMap[key] == true).ToList();
            }
        }
    }
}
