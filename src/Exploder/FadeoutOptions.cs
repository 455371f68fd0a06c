namespace Exploder
{
    /// <summary>
    /// Options for deactivation of exploded shards
    /// </summary>
    public enum FadeoutOptions
    {
        /// <summary>
        /// No effect
        /// </summary>
        None,

        /// <summary>
        /// Fade out the shards based on the alpha value
        /// </summary>
        FadeoutAlpha,

        /// <summary>
        /// Scale down the shards to zero over time
        /// </summary>
        ScaleDown
    }
}
