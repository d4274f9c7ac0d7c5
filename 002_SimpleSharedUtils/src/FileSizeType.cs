namespace SimpleShared.Utils
{
    /// <summary>
    /// Size format.
    /// </summary>
    public enum FileSizeType
    {
        /// <summary>
        /// Bytes.
        /// </summary>
        Bytes,

        /// <summary>
        /// Kilobytes.
        /// </summary>
        Kilobytes,

        /// <summary>
        /// Megabytes.
        /// </summary>
        Megabytes
    }
}
