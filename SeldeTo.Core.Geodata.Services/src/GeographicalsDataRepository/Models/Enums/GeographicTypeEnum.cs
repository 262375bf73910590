namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Enums
{
    /// <summary>
    /// Kind of a geographical record, from the widest to the narrowest.
    /// </summary>
    public enum GeographicTypeEnum
    {
        STATE,
        REGION,
        DEPARTMENT,
        CITY,
        POSTCODE
    }
}
