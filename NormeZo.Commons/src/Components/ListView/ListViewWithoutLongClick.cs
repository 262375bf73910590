namespace NormeZo.Commons.Components.ListView
{
    /// <summary>
    /// ListView whose rows react to taps only, not to long presses (the platform renderer turns
    /// the long press off).
    /// </summary>
    public class ListViewWithoutLongClick : Xamarin.Forms.ListView
    {
    }
}
