/*
 * Builds a declaration for a user. The monthly case data defaults to null and the expiry date
 * defaults to DateTime's default.
 */
using System;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    public interface IUserStatusDeclarationFactory
    {
        IUserStatusDeclaration CreateFrom(IPeUser user, StatusUpdateMonthlyCaseDeclarationData data = null, DateTime dsmExpiryDate = default);
    }
}
