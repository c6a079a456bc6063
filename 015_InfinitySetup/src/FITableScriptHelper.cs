/*
 * Appends a CREATE TABLE script for the AppVersions table to a script supplied by the caller,
 * gated by the sub-release number given to the constructor. The table text is passed through
 * TableScriptHelper.TableConstraintValidation before it is joined on. The old sub-release number
 * is stored but never read in this class.
 */
using System;



namespace InfinitySetup
{
    public class FITableScriptHelper
    {
        private TableScriptHelper tsh;
        private int _oldsubReleaseNo;
        private int _currentSubRelNo;
        public FITableScriptHelper(int oldsubReleaseNo, int currentSubRelNo)
        {
            tsh = new TableScriptHelper();
            _oldsubReleaseNo = oldsubReleaseNo;
            _currentSubRelNo = currentSubRelNo;
        }
        public string Get2202VersionTableScript(string script)
        {
            int sr = 0;
            // A current sub-release of 0 is treated as 1, so the loop runs at least once for it. A
            // negative number skips the loop, and the script comes back unchanged.
            if (_currentSubRelNo == 0)
            {
                sr = 1;
            }
            else
            {
                sr = _currentSubRelNo;
            }

            // Only iteration 1 adds text, so the AppVersions block is appended exactly once for
            // any sub-release of 1 or more. For example, sr = 3 still adds a single block.
            for (int i = 1; i <= sr; i++)
            {
                if (i == 1)
                {
                    script = script + Environment.NewLine +
                        GetSubRelWise2202VersionTableScript0();
                }
            }

            return script;
        }
        private string GetSubRelWise2202VersionTableScript0()
        {
            string output = string.Empty;
            string ncString = " CREATE TABLE [dbo].[AppVersions]( " + Environment.NewLine +
             " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
             " [AppId] [int]DEFAULT (0)  NOT NULL, " + Environment.NewLine +
             " [LibName] [nvarchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
             " [ReleaseNo][nvarchar](250)DEFAULT ('')  NOT NULL, " + Environment.NewLine +
             " [MinorReleaseNo] [nvarchar](250)DEFAULT ('')  NOT NULL, " + Environment.NewLine +
             " DBRelNo  [nvarchar](250)DEFAULT ('')  NOT NULL)";
            // The raw CREATE TABLE text goes to TableConstraintValidation along with the table
            // name, and whatever it returns is followed by a newline.
            output = output + tsh.TableConstraintValidation("[dbo].[AppVersions]", ncString) + Environment.NewLine;

            return output;
        }
    }
}
