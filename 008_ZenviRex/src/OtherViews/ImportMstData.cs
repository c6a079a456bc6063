/*
 * Small enums for import columns and design modes, plus a value-type record holding a name, id and
 * type id.
 */
namespace ZenviRex.OtherViews
{
    public enum ImportEnums
    {
        ColumnName,
        Caption,
        TabName,
        Address,
        Select,
        TableName,
        TableColumnName
    }
    public enum MstDesignType
    {
        MainDesign,
        PopupDesign,
        Modify
    }
    /// <summary>
    /// As a struct, assigning it copies all three fields instead of sharing one instance.
    /// </summary>
    public struct LocalImportMstData
    {
        public string name;
        public long id;
        public int typeId;
    }

    public enum MTCols
    {
        Name,
        GroupName,
        Code,
        Description
    }
}
