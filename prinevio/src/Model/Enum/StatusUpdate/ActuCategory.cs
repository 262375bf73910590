namespace prinevio.Sources.Model.Enum.StatusUpdate
{
    /// <summary>
    /// The visitor category sent to AT Internet, from the user's registration state: candidate,
    /// removed or registered, the last two split for periodic showbiz workers.
    /// </summary>
    public enum ActuCategory
    {
        NONE,
        ACTUCANDIDAT,
        ACTUINTERMENT,
        ACTUINTERMENTRAD,
        ACTUACTIF,
        ACTUACTIFINTERMENTRAD
    }
}
