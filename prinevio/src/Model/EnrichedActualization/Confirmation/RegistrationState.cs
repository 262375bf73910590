/*
 * Registration outcome values carried by a declaration's RegistrationState property.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Confirmation
{
    public enum RegistrationState
    {
        MAINTAINED,
        SUSPENDED
    }
}
