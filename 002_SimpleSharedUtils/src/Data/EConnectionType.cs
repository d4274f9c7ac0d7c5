/*
 * Names the ways a database connection can be specified.
 */
namespace SimpleShared.Utils.Data
{
    public enum EConnectionType
    {
        UserSystemDSN,
        FileDSN,
        AccessDBFile,
        Custom
    }
}
