namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Raised with the new toggle state.
    /// </summary>
    public delegate void ButtonToggled(bool toggled);
}
