namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Page of a ZaltevanCarouselView, told when it is made (OnLoad) and dropped (OnUnload), and
    /// when it becomes the shown page (OnSelect) or stops being it (OnUnselect, after ClearFocus).
    /// </summary>
    public interface IZaltevanCarouselItem
    {
        void ClearFocus();

        void OnLoad();

        void OnUnload();

        void OnSelect();

        void OnUnselect();
    }
}
