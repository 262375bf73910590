/*
 * Decides which statements of a user's status declaration must be answered, and whether the
 * declaration is complete. The constructor builds a map from each statement to a required flag,
 * using the user's info. MandatoryStatements first refreshes the LookingForAJob flag from the
 * current Training answer, then returns the statements flagged true. MustDeclare and Validate both
 * work from that list. Every other flag is computed once at construction, so later changes to the
 * user's info are not seen by an existing validator.
 */
#region

using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.User;

#endregion

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    public class UserDeclarationValidator : IUserStatusDeclarationValidator
    {
        private readonly IPeUser _user;
        private readonly IUserStatusDeclaration _declaration;

        public UserDeclarationValidator(IPeUser user, IUserStatusDeclaration declaration)
        {
            _user = user;
            _declaration = declaration;
            Init();
        }

        /// <summary>
        /// Keyed by statement instance. The collection initializer calls Add, so if two declaration
        /// properties returned the same instance, construction would throw on the duplicate key.
        /// </summary>
        private Dictionary<IStatusStatement, bool> _mandatoryStatementMap;

        private IStatusStatement WorkedStatement
        {
            get
            {
                // Only one of the two work statements is tracked. A periodic showbiz worker must
                // declare WorkedPeriodically; any other user must declare Worked, and the unused
                // one is never in the map.
                IStatusStatement statement = _user.UserInfo.IsPeriodicShowbizWorker
                                                ? _declaration.WorkedPeriodically
                                                : (IStatusStatement) _declaration.Worked;
                return statement;
            }
        }

        private void Init()
        {
            _mandatoryStatementMap = new Dictionary<IStatusStatement, bool>
                                     {
                                         {WorkedStatement, true},
                                         {_declaration.Training, true},
                                         {_declaration.SickLeave, true},
                                         {_declaration.Disability, true},
                                         {_declaration.Retirement, true},
                                         {_declaration.MaternityLeave, _user.UserInfo.IsAFemale()},
                                         {_declaration.InternshipPeriod, true},
                                         {_declaration.LookingForAJob, false}
                                     };

            // Indemnify categories 4 and 5 turn off the internship requirement set to true just
            // above; every other category value keeps it required.
            if (_user.UserInfo.IndemnifyCategory == 4 || _user.UserInfo.IndemnifyCategory == 5)
            {
                _mandatoryStatementMap[_declaration.InternshipPeriod] = false;
            }
        }

        public bool MustDeclare(IStatusStatement statement)
        {
            // Rebuilds the list on each call, so the result follows the current Training answer
            // rather than its answer when the validator was created.
            bool mustDeclare = MandatoryStatements().Contains(statement);
            return mustDeclare;
        }

        /// <summary>
        /// A required statement with Answer NOT_ANSWERED fails validation. The extra training check repeats
        /// the rule in MandatoryStatements, where a NO to training makes LookingForAJob required.
        /// </summary>
        public bool Validate()
        {
            foreach (IStatusStatement statusStatementOkToDisplay in MandatoryStatements())
            {
                if (statusStatementOkToDisplay.Answer == AnswerState.NOT_ANSWERED)
                {
                    return false;
                }
            }


            if (_declaration.Training.Answer == AnswerState.NO && _declaration.LookingForAJob.Answer == AnswerState.NOT_ANSWERED)
            {
                return false;
            }


            return true;
        }

        public IList<IStatusStatement> MandatoryStatements()
        {
            // This writes into the shared map, so every later read of the map sees the new flag.
            // For example, Training answered NO makes LookingForAJob required, while YES or
            // NOT_ANSWERED makes it optional.
            _mandatoryStatementMap[_declaration.LookingForAJob] = _declaration.Training.Answer == AnswerState.NO;
            IList<IStatusStatement> mandatoryTrue = _mandatoryStatementMap.Keys.Where(key => _mandatoryStatementMap[key]).ToList();
            return mandatoryTrue;
        }
    }
}
