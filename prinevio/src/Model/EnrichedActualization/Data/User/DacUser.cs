/*
 * User attributes the declaration relies on: gender, entertainment-worker flag, birth date and
 * email validity. They are filled either by the full constructor or later by CopyFrom from a
 * declaration DTO.
 */
using System;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Data.User
{
    public class DacUser : IDacUser
    {
        public Gender Gender { get; private set; }
        public bool IsEntertainmentWorker { get; private set; }
        public DateTime BirthDate { get; private set; }
        public bool IsEmailValid { get; private set; }

        /// <summary>
        /// Leaves every property at its default until CopyFrom fills it.
        /// </summary>
        public DacUser() { }

        public DacUser(Gender gender, bool isEntertainmentWorker, DateTime birthDate, bool isEmailValid)
        {
            Gender = gender;
            IsEntertainmentWorker = isEntertainmentWorker;
            BirthDate = birthDate;
            IsEmailValid = isEmailValid;
        }

        /// <summary>
        /// Tolerates nulls: a null DTO, or a DTO whose User is null, leaves every current value
        /// unchanged instead of resetting it.
        /// </summary>
        public void CopyFrom(EnrichedActualizationDeclarationDto declarationDto)
        {
            var userDto = declarationDto?.User;
            if (userDto != null)
            {
                Gender = userDto.Gender;
                IsEntertainmentWorker = userDto.IsEntertainmentWorker;
                BirthDate = userDto.BirthDate;
                IsEmailValid = userDto.IsEmailValid;
            }
        }

        public bool IsAFemale()
        {
            return Gender == Gender.FEMALE;
        }
    }
}
