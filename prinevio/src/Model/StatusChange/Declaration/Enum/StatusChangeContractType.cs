/*
 * Contract type; UNKNOW is first and therefore the default.
 */
namespace prinevio.Sources.Model.StatusChange.Declaration.Enum
{
    public enum StatusChangeContractType { UNKNOW, CDI, CDD };
}
