/*
 * Extends INavigationService with begin, end and reset calls for no-history blocks.
 */
namespace NormeZo.Forms.Extras.Navigations
{
    public interface INavigationServiceWithBlocks : INavigationService
    {
        void BeginNoHistoryBlock(bool includeCurrentPage = true);
        void EndNoHistoryBlock();
        void ResetBlocks();
    }
}
