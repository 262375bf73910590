/*
 * Describes one formatted label span through read-only style, font, color, decoration and
 * tap-command values that an implementer supplies.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Converters
{
    public interface IFormattedLabelSpan
    {
        Style Style { get; }
        FontAttributes FontAttributes { get; }
        string FontFamily { get; }
        double FontSize { get; }
        Color ForegroundColor { get; }
        Color BackgroundColor { get; }
        TextDecorations TextDecorations { get; }
        ICommand TapCommand { get; }
    }
}
