/*
 * Declares display metrics as float sizes beside int pixel counts, plus density, pixel size and
 * the GL maximum texture size.
 */
namespace NormeZo.CrossDevice.Info
{
    public interface IDisplayInformationsService
    {
        float Density { get; }
        float PixelSize { get; }
        float Width { get; }
        float Height { get; }
        float StatusBarHeight { get; }

        int WidthPixels { get; }
        int HeightPixels { get; }
        int StatusBarHeightPixels { get; }
        int GLMaxTextureSize { get; }
    }
}
