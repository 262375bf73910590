/*
 * Work time; UNKNOW is first and therefore the default.
 */
namespace prinevio.Sources.Model.StatusChange.Declaration.Enum
{
    public enum StatusChangeWorkTime { UNKNOW, FULL, PARTIAL };
}
