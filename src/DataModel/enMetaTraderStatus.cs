/*
 * Status values for a MetaTrader entry; None is the zero default.
 */
namespace DataModel
{
    public enum enMetaTraderStatus
    {
        None = 0,
        OldVersion = 1,
        Copying = 2,
        Success = 3,
        Failed = 4,
        Installed = 5,
    }
}
