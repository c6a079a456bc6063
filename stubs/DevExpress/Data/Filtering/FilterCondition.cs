// Stand-in for DevExpress (no maker source): text filter conditions.
namespace DevExpress.Data.Filtering
{
    public enum FilterCondition { Default, Contains, StartsWith, Like, Equal }
}
