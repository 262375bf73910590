/*
 * Validator variant with a settable flag that turns its validation bypass on.
 */
namespace NormeZo.Net.OAuth2.Services.Validators
{
    public interface IBypassableAccessTokenResponseValidator : IAccessTokenResponseValidator
    {
        bool BypassValidationEnabled { get; set; }
    }
}
