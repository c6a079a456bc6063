// Classes that the FMCG designs (018 BrasaVio/Masters/Designs) import with `using static`; they name
// no member of them.
namespace TellaDex.TableConstant
{
    public static class TableConstant
    {
    }
}

namespace TellaDex.DataTableColumns
{
    public static class DataTableColumns
    {
    }
}

namespace TellaDex
{
    public static class Static_View_DataModel
    {
    }
}
