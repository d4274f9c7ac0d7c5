// Replacement for Simple.FileFunctions (the maker's library, not available): connection kinds.
namespace Simple.FileFunctions
{
    /// <summary>
    /// Kind of data source an automailer connects to.
    /// </summary>
    public enum EConnectionType
    {
        System,
        File,
        Access,
        Custom
    }
}
