/*
 * Four step kinds: Default, plus Single, First and Last.
 */
namespace SeldeTo.Core.Component.Steps
{
    public enum StepType
    {
        Default,
        Single,
        First,
        Last
    }
}
