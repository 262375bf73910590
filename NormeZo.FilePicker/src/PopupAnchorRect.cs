namespace NormeZo.FilePicker
{
    /// <summary>
    /// The rectangle an iOS popover points at (FilePickerOptions.IosAnchorRect). Android shows the
    /// picker full screen, so nothing here reads its bounds.
    /// </summary>
    public class PopupAnchorRect
    {
    }
}
