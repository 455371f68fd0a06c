namespace Exploder
{
    /// <summary>
    /// How and when Exploder should automatically deactivate the exploded objects
    /// </summary>
    public enum DeactivateOptions
    {
        /// <summary>
        /// Never deactivate objects automatically
        /// </summary>
        Never,

        /// <summary>
        /// Deactivate object as soon as it leaves camera view
        /// </summary>
        OutsideOfCamera,

        /// <summary>
        /// Deactivate object after a specified time
        /// </summary>
        Timeout
    }
}
