namespace Exploder.Demo
{
    /// <summary>
    /// Type of the targeted object
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Destroyable object that can be sliced by Exploder
        /// </summary>
        DestroyableObject,

        /// <summary>
        /// Clickable object that can be used.
        /// </summary>
        UseObject,

        /// <summary>
        /// Default object
        /// </summary>
        Default,

        /// <summary>
        /// No object
        /// </summary>
        None
    }
}
