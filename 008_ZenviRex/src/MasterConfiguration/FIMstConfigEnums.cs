/*
 * Lists the names of the master-configuration columns and buttons. The column structs turn a
 * member into its ColumnName text with ToString, so renaming a member changes that stored name.
 */
namespace ZenviRex.MasterConfiguration
{
    public enum FIMstConfigEnums
    {
        Module,
        Master,
        UserRole,
        Get,
        RestoreDefault,
        Save,
        Import,
        Browse,
        ColumnName,
        TabName,
        Position,
        Caption,
        GroupValue,
        DefaultValue,
        DefaultValueId,
        IsHidden,
        IsRequired,
        IsReadOnly,
        Width,
        Height,
        GBName,
        GroupValueIds,
        MstTypeGroup,
        ShowInReport,
        DuplicateValidation,
        TableName,
        TableColumnName
    }
}
