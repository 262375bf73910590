/*
 * Maps video-call prerequisite types to their localized button labels for the TwoWayMapper base.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Res;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Model.AppointmentMaking
{
    public class VisioPrerequisiteTypeMapper : TwoWayMapper<VisioPrerequisiteType, string>
    {
        /// <summary>
        /// This is built once for the type and shared by every instance. Only PHONE and COMPUTER
        /// have entries, so any other value has no label here.
        /// </summary>
        private static readonly Dictionary<VisioPrerequisiteType, string> _typeMapping = new Dictionary<VisioPrerequisiteType, string>
        {
            { VisioPrerequisiteType.PHONE,          AppResources.PrerequisiteVisioPagePhoneButton },
            { VisioPrerequisiteType.COMPUTER,       AppResources.PrerequisiteVisioPageComputerButton }
        };

        public VisioPrerequisiteTypeMapper()
           : base(_typeMapping)
        {
        }

    }
}
