namespace FI_TransDesigner.Enums
{
    /// <summary>
    /// The designs name one comparison in several ways (CalroVio.Enums.FConditions: GT, Greater,
    /// Above; E, EQ, EqualTo; NEQ, NotEquals; ...): the name that the pending, stock and key
    /// condition checks read for each. Other names are returned as they are.
    /// </summary>
    public static class ConditionNames
    {
        public static string Canonical(string condition)
        {
            switch (condition)
            {
                case "Greater":
                case "Grater":
                case "Greater_Than":
                case "GreatorThan":
                case "GT":
                case "Above":
                    return "GreaterThan";
                case "Less":
                case "Less_Than":
                    return "LessThan";
                case "EQUAL":
                case "EqualTo":
                case "Equalto":
                case "Equal_To":
                case "IsEqual":
                case "E":
                case "EQ":
                case "Equals":
                case "_equal_to":
                case "_0_Equal_To":
                    return "Equal";
                case "NEQ":
                case "NotEquals":
                case "NotEqualTo":
                case "NotEqualto":
                case "Not_Equal":
                case "IsNotEqual":
                case "_1_Not_Equal_To":
                    return "NotEqual";
                default:
                    return condition;
            }
        }
    }
}
