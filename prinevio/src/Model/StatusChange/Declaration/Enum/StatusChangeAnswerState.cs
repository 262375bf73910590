/*
 * Three-way answer; NO_ANSWER is first, so an unset value reads as no answer.
 */
namespace prinevio.Sources.Model.StatusChange.Declaration.Enum
{
    public enum StatusChangeAnswerState { NO_ANSWER, YES, NO };
}
