/*
 * Checks whether a master record with the given name already exists for a role derived from the
 * type id. It builds a single SQL query that returns 1 or 0, reads the result through
 * GetDataBaseResultHelper and shows a message box when a duplicate is found.
 */
using System;
using BelveLin.Helpers;
using FI_MessageLib.Helper;

namespace ZenviRex.Helpers
{
    public struct FIMstCommonHelper
    {
        public bool DuplicateMasterExists(string name, int typeId)
        {
            int roleId = 0;
            // Type ids below 1100 are checked under the User role id; larger type ids are used as
            // the role id themselves.
            if (typeId < 1100)
            {
                roleId = Convert.ToInt32(CalroVio.Enums.MstRoleId.User);
            }
            else
            {
                roleId = typeId;
            }

            if (!string.IsNullOrEmpty(name))
            {
                name = name.Replace("'", "''");
            }

            // LIKE without wildcards compares the whole name, though any % or _ in the name still
            // act as wildcards.
            string query = "\tIF Exists(Select MstId from dbo.Mst " + Environment.NewLine +
                            "   Where Name like('" + name + "') " + Environment.NewLine +
                            "     and RoleId IN("+roleId.ToString()+")) " + Environment.NewLine +
                            "     Begin " + Environment.NewLine +
                            "         Select 1" + Environment.NewLine +
                            "     End " + Environment.NewLine +
                            "     Else " + Environment.NewLine +
                            "     Begin " + Environment.NewLine +
                            "         Select 0" + Environment.NewLine+
                            "     End";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            // Only "1" counts as a duplicate and shows the message; "0", an empty result or any
            // other value returns false.
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("1"))
                {
                    new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Default, "Already Master Exists.");
                    return true;
                }
                else if (result.Equals("0"))
                {
                    return false;
                }
            }
            return false;
        }
    }
}
