namespace NormeZo.Forms.Extras
{
    /// <summary>
    /// Resolution group names.
    /// </summary>
    public static class ResolutionGroupName
    {
        /// <summary>
        /// Applies the namespace attribute to the renderers in this assembly.
        ///  <!--Must be the same namespace as that of the Behaviors effects-->
        /// </summary>
        public const string NameSpace = "NormeZo.Forms.Extras";
    }
}
