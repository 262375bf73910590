using NormeZo.Utils.Formaters;

namespace NormeZo.Commons.Utils
{
    /// <summary>
    /// Formats a text with its parameters: conditional {if...} blocks, then String.Format (see
    /// ParameterizedStringFormater).
    /// </summary>
    public static class ZaltevanStringFormater
    {
        public static string Format(string text, params object[] parameters)
            => ParameterizedStringFormater.Format(text, parameters);
    }
}
