/*
 * Answer to a declaration question; zero, the default, means not answered yet.
 */
namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    public enum AnswerState
    {
        NOT_ANSWERED = 0,
        YES = 1,
        NO = 2
    }
}
