/*
 * Builds T-SQL text for a database setup: seed rows for a master table of states and territories,
 * and version-keyed fragments that add or replace table constraints. The string builders do not
 * execute anything. Those that take a script return it with a new line and their own fragment
 * appended, so callers can chain them and run the combined text later.
 * GetTableConstraintsUpdationScript chooses the fragment by version number. Each fragment guards
 * its ALTER with a check of existing data or schema, so the ALTER is skipped when that check
 * fails. CheckingDatabaseOnlineOrOffline runs one query through SetupHelper and turns its single
 * result into a bool.
 */
using System;
using CalroVio;

namespace InfinitySetup
{
    public partial class TablesScript
    {
        /// <summary>
        /// Returns one INSERT statement with 37 value rows, one per listed member of
        /// Enums.MstIdsEnum. MstId is the enum value converted to long, and Name is whatever
        /// GetEnumDescription returns for that member, placed between single quotes. TypeId and
        /// RoleId are both 1610 and UserId is 1. CreatedDate and CreatedTime both take the server's
        /// GETDATE() when the statement runs, not when this string is built.
        /// </summary>
        public string GetStatesScript()
        {
            // Code is two-digit text, and it is not the row position. For example, Karnataka, the
            // twenty-eighth row, gets '29', and Other Territory gets '97'. Only the last row has
            // no trailing comma, which keeps the VALUES list valid, so a row added after it needs
            // a comma added to the row before.
            return " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.JammuAndKashmir) + ", '" + GetEnumDescription(Enums.MstIdsEnum.JammuAndKashmir) + "', 1610, '01', 'Jammu & Kashmir', 1610, 1, GETDATE(), GETDATE())," + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.HimachalPradesh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.HimachalPradesh) + "', 1610, '02', 'Himachal Pradesh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Punjab) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Punjab) + "', 1610, '03', 'Punjab', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Chandigarh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Chandigarh) + "', 1610, '04', 'Chandigarh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Uttarakhand) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Uttarakhand) + "', 1610, '05', 'Uttarakhand', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Haryana) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Haryana) + "', 1610, '06', 'Haryana', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Delhi) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Delhi) + "', 1610, '07', 'Delhi', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Rajasthan) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Rajasthan) + "', 1610, '08', 'Rajasthan', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.UttarPradesh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.UttarPradesh) + "', 1610, '09', 'Uttar Pradesh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Bihar) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Bihar) + "', 1610, '10', 'Bihar', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Sikkim) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Sikkim) + "', 1610, '11', 'Sikkim', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.ArunachalPradesh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.ArunachalPradesh) + "', 1610, '12', 'Arunachal Pradesh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Nagaland) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Nagaland) + "', 1610, '13', 'Nagaland', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Manipur) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Manipur) + "', 1610, '14', 'Manipur', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Mizoram) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Mizoram) + "', 1610, '15', 'Mizoram', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Tripura) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Tripura) + "', 1610, '16', 'Tripura', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Meghalaya) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Meghalaya) + "', 1610, '17', 'Meghalaya', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Assam) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Assam) + "', 1610, '18', 'Assam', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.WestBengal) + ", '" + GetEnumDescription(Enums.MstIdsEnum.WestBengal) + "', 1610, '19', 'West Bengal', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Jharkhand) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Jharkhand) + "', 1610, '20', 'Jharkhand', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Odisha) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Odisha) + "', 1610, '21', 'Odisha', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Chhattisgarh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Chhattisgarh) + "', 1610, '22', 'Chhattisgarh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.MadhyaPradesh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.MadhyaPradesh) + "', 1610, '23', 'Madhya Pradesh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Gujarat) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Gujarat) + "', 1610, '24', 'Gujarat', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.DamanAndDiu) + ", '" + GetEnumDescription(Enums.MstIdsEnum.DamanAndDiu) + "', 1610, '25', 'Daman & Diu', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.DadraAndNagarHaveli) + ", '" + GetEnumDescription(Enums.MstIdsEnum.DadraAndNagarHaveli) + "', 1610, '26', 'Dadra & Nagar Haveli', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Maharashtra) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Maharashtra) + "', 1610, '27', 'Maharashtra', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Karnataka) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Karnataka) + "', 1610, '29', 'Karnataka', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Goa) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Goa) + "', 1610, '30', 'Goa', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Lakshdweep) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Lakshdweep) + "', 1610, '31', 'Lakshdweep', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Kerala) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Kerala) + "', 1610, '32', 'Kerala', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.TamilNadu) + ", '" + GetEnumDescription(Enums.MstIdsEnum.TamilNadu) + "', 1610, '33', 'Tamil Nadu', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Pondicherry) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Pondicherry) + "', 1610, '34', 'Pondicherry', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.AndamanAndNicobarIslands) + ", '" + GetEnumDescription(Enums.MstIdsEnum.AndamanAndNicobarIslands) + "', 1610, '35', 'Andaman & Nicobar Islands', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.Telangana) + ", '" + GetEnumDescription(Enums.MstIdsEnum.Telangana) + "', 1610, '36', 'Telangana', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.AndhraPradesh) + ", '" + GetEnumDescription(Enums.MstIdsEnum.AndhraPradesh) + "', 1610, '37', 'Andhra Pradesh', 1610, 1, GETDATE(), GETDATE()), " + Environment.NewLine +
                   " (" + Convert.ToInt64(Enums.MstIdsEnum.OtherTerritory) + ", '" + GetEnumDescription(Enums.MstIdsEnum.OtherTerritory) + "', 1610, '97', 'Other Territory', 1610, 1, GETDATE(), GETDATE()) ";
        }

        /// <summary>
        /// Appends a second form of the same 37 state rows to script, with literal ids 1 to 37 and
        /// only five columns. RoleId, UserId and the date columns are left to whatever the table
        /// supplies for omitted columns.
        /// </summary>
        private string Get451VersionMenuTableValuesUpdationScript(string script)
        {
            // Name joins the code, a hyphen and the description. The id follows row position while
            // the code follows the state numbering, so the two drift apart from the twenty-eighth
            // row on: id 28 gets Name '29-Karnataka' and Code '29', and id 37 gets '97-Other
            // Territory'.
            var firstInsertScript = "Insert into dbo.Mst (MstId,Name,TypeId,Code,Description) Values  " + Environment.NewLine +
                                    "  (1,'01-Jammu & Kashmir',1610,'01','Jammu & Kashmir'), " + Environment.NewLine +
                                    "  (2,'02-Himachal Pradesh',1610,'02','Himachal Pradesh'), " + Environment.NewLine +
                                    "  (3,'03-Punjab',1610,'03','Punjab'), " + Environment.NewLine +
                                    "  (4,'04-Chandigarh',1610,'04','Chandigarh'), " + Environment.NewLine +
                                    "  (5,'05-Uttarakhand',1610,'05','Uttarakhand'), " + Environment.NewLine +
                                    "  (6,'06-Haryana',1610,'06','Haryana'), " + Environment.NewLine +
                                    "  (7,'07-Delhi',1610,'07','Delhi'), " + Environment.NewLine +
                                    " (8,'08-Rajasthan',1610,'08','Rajasthan'), " + Environment.NewLine +
                                    "  (9,'09-Uttar Pradesh',1610,'09','Uttar Pradesh'), " + Environment.NewLine +
                                    "  (10,'10-Bihar',1610,'10','Bihar'), " + Environment.NewLine +
                                    "  (11,'11-Sikkim',1610,'11','Sikkim'), " + Environment.NewLine +
                                    " (12,'12-Arunachal Pradesh',1610,'12','Arunachal Pradesh'), " + Environment.NewLine +
                                    "  (13,'13-Nagaland',1610,'13','Nagaland'), " + Environment.NewLine +
                                    "  (14,'14-Manipur',1610,'14','Manipur'), " + Environment.NewLine +
                                    "  (15,'15-Mizoram',1610,'15','Mizoram'), " + Environment.NewLine +
                                    "  (16,'16-Tripura',1610,'16','Tripura'), " + Environment.NewLine +
                                    "  (17,'17-Meghalaya',1610,'17','Meghalaya'), " + Environment.NewLine +
                                    "  (18,'18-Assam',1610,'18','Assam'), " + Environment.NewLine +
                                    "  (19,'19-West Bengal',1610,'19','West Bengal'), " + Environment.NewLine +
                                    "  (20,'20-Jharkhand',1610,'20','Jharkhand'), " + Environment.NewLine +
                                    "  (21,'21-Odisha',1610,'21','Odisha'), " + Environment.NewLine +
                                    "  (22,'22-Chhattisgarh',1610,'22','Chhattisgarh'), " + Environment.NewLine +
                                    "  (23,'23-Madhya Pradesh',1610,'23','Madhya Pradesh'), " + Environment.NewLine +
                                    "  (24,'24-Gujarat',1610,'24','Gujarat'), " + Environment.NewLine +
                                    "  (25,'25-Daman & Diu',1610,'25','Daman & Diu'), " + Environment.NewLine +
                                    "  (26,'26-Dadra & Nagar Haveli',1610,'26','Dadra & Nagar Haveli'), " + Environment.NewLine +
                                    "  (27,'27-Maharashtra',1610,'27','Maharashtra'), " + Environment.NewLine +
                                    "  (28,'29-Karnataka',1610,'29','Karnataka'), " + Environment.NewLine +
                                    "  (29,'30-Goa',1610,'30','Goa'), " + Environment.NewLine +
                                    "  (30,'31-Lakshdweep',1610,'31','Lakshdweep'), " + Environment.NewLine +
                                    "  (31,'32-Kerala',1610,'32','Kerala'), " + Environment.NewLine +
                                    "  (32,'33-Tamil Nadu',1610,'33','Tamil Nadu'), " + Environment.NewLine +
                                    "  (33,'34-Pondicherry',1610,'34','Pondicherry'), " + Environment.NewLine +
                                    "  (34,'35-Andaman & Nicobar Islands',1610,'35','Andaman & Nicobar Islands'), " + Environment.NewLine +
                                    "  (35,'36-Telangana',1610,'36','Telangana'), " + Environment.NewLine +
                                    "  (36,'37-Andhra Pradesh',1610,'37','Andhra Pradesh'), " + Environment.NewLine +
                                    "  (37,'97-Other Territory',1610,'97','Other Territory')";
            // The new line keeps the last token of the earlier script from running into Insert.
            // With plain concatenation, a null script becomes just the new line plus this INSERT.
            script = script + Environment.NewLine + firstInsertScript;
            return script;
        }
        /// <summary>
        /// Dispatches on versionNo. Only 151, 157 and 223 append anything; any other number returns
        /// script unchanged. Calling this once per version, each time with the string the previous
        /// call returned, builds one script that holds each matched fragment in call order.
        /// </summary>
        public string GetTableConstraintsUpdationScript(int versionNo, string script)
        {            
            switch (versionNo)
            {
                case 151:
                    script = Get151VersionTableConstraintsUpdationScript(script,versionNo);
                    break;
                case 157:
                    script = Get157VersionTableConstraintsUpdationScript(script, versionNo);
                    break;
                case 223:
                    script = Get223VersionTableConstraintsUpdationScript(script, versionNo);
                    break;
            }
            // For an unmatched version the input comes back as is, including null. For a matched
            // one the handler's concatenation turns a null script into a new line followed by the
            // fragment.
            return script;
        }

        /// <summary>
        /// Appends a batch that adds unique key UQ_Voucher on Voucher over (MenuItemId, VS, VN),
        /// but only when the data and schema allow it. On a rerun the constraint already exists, so
        /// the second check finds it and the ALTER is not attempted again.
        /// </summary>
        private string Get223VersionTableConstraintsUpdationScript(string script, int versionNo)
        {
            // The duplicate test compares the row count of Voucher with the number of distinct
            // (MenuItemId, VS, VN) groups copied into #tempVoucher. For example, 500 rows in 500
            // groups means every triple is unique and the ALTER is considered. 500 rows in 497
            // groups means some triple repeats, and the script only selects the warning text. The
            // inner check counts every UNIQUE constraint on a table named Voucher, not just
            // UQ_Voucher, so any existing unique key there also skips the ALTER.
            var input = " declare @totalRowNo1  as int " + Environment.NewLine +
                        " declare @totalRowNo2  as int " + Environment.NewLine +
                        " Select MenuItemId,VS,VN into #tempVoucher from dbo.Voucher " + Environment.NewLine +
                        " Group by MenuItemId,VS,VN " + Environment.NewLine +
                        " set @totalRowNo1 =ISNULL((Select COUNT(*) as TotalRowCount from dbo.Voucher),0) " + Environment.NewLine +
                        " set @totalRowNo2 =ISNULL((Select COUNT(*) as TotalRowCount from #tempVoucher),0) " + Environment.NewLine +
                        " if(@totalRowNo1 = @totalRowNo2)  " + Environment.NewLine +
                        " Begin " + Environment.NewLine +
                        " declare @isUniqueConsExistorNot int " + Environment.NewLine +
                        " Set @isUniqueConsExistorNot=ISNULL((select COUNT(*) from INFORMATION_SCHEMA.TABLE_CONSTRAINTS where CONSTRAINT_TYPE='UNIQUE' and table_name='Voucher'),0) " + Environment.NewLine +
                        " if(@isUniqueConsExistorNot= 0) " + Environment.NewLine +
                        " Begin " + Environment.NewLine +
                        " ALTER TABLE dbo.Voucher " + Environment.NewLine +
                        " ADD CONSTRAINT UQ_Voucher UNIQUE (MenuItemId,VS,VN) " + Environment.NewLine +
                        " End " + Environment.NewLine +
                        " End " + Environment.NewLine +
                        " else  " + Environment.NewLine +
                        " Select 'VS and VN repeated in same transaction, Please Change the VS or VN in voucher table then update the unique key.'";
            script = script + Environment.NewLine + input;
            return script;
        }

        /// <summary>
        /// Appends a batch that adds a unique key on Mst over (Name, RoleId) when no Name occurs
        /// more than once. The check groups by Name alone. So two rows that share a Name but have
        /// different RoleId values still block the ALTER, although they would satisfy the key. No
        /// constraint name is given, so the server generates one.
        /// </summary>
        private string Get151VersionTableConstraintsUpdationScript(string script, int versionNo)
        {
            // The count of repeated names is 0 when no Name repeats, which lets the ALTER run.
            // Otherwise the script selects a message that includes the version number, for example
            // "...update Keys In 151".
            var input = " declare @input  as int " + Environment.NewLine +
                        " set @input =ISNULL((Select Count(*) from (Select Name from dbo.Mst  " + Environment.NewLine +
                        " Group by Name  " + Environment.NewLine +
                        " Having Count(Name) > 1) as dupNames) ,0) " + Environment.NewLine +
                        " if(@input = 0) " + Environment.NewLine +
                        " ALTER TABLE dbo.Mst ADD UNIQUE (Name,RoleId) " + Environment.NewLine +
                        " else " + Environment.NewLine +
                        " Select 'Name Repeated In Mst Table Please Change the Name then update Keys In "+ versionNo.ToString()+"'";
            script = script + Environment.NewLine + input;
            return script;
        }

        /// <summary>
        /// Appends a batch that sets the default of Header.ExchangeRate to 1, replacing whatever
        /// default the column had.
        /// </summary>
        private string Get157VersionTableConstraintsUpdationScript(string script, int versionNo)
        {
            // The lookup finds the default constraint bound to the ExchangeRate column of Header
            // through sys.default_constraints and sys.columns. When the column has no default,
            // @ConstraintName stays NULL and the drop is skipped. The drop must come before the
            // add, because a column can hold only one default constraint, and adding a second
            // would fail. The drop goes through EXEC with a built string because DROP CONSTRAINT
            // takes a name, not a variable. For example, a found name N runs 'ALTER TABLE Header
            // DROP CONSTRAINT N'.
            var input = " DECLARE @tableName VARCHAR(MAX) = 'Header' " + Environment.NewLine +
                        " DECLARE @columnName VARCHAR(MAX) = 'ExchangeRate' " + Environment.NewLine +
                        " DECLARE @ConstraintName nvarchar(200) " + Environment.NewLine +
                        " SELECT @ConstraintName = Name  " + Environment.NewLine +
                        " FROM SYS.DEFAULT_CONSTRAINTS " + Environment.NewLine +
                        " WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableName)  " + Environment.NewLine +
                        " AND PARENT_COLUMN_ID = ( " + Environment.NewLine +
                        " SELECT column_id FROM sys.columns " + Environment.NewLine +
                        " WHERE NAME = @columnName AND object_id = OBJECT_ID(@tableName)) " + Environment.NewLine +
                        " IF @ConstraintName IS NOT NULL " + Environment.NewLine +
                        "     EXEC('ALTER TABLE '+@tableName+' DROP CONSTRAINT ' + @ConstraintName) " + Environment.NewLine +
                        " Alter table dbo.Header Add Default(1) For ExchangeRate ";
            // Appended after a new line like the other fragments, so this batch follows whatever
            // the caller has built so far.
            script = script + Environment.NewLine + input;
            return script;
        }

        /// <summary>
        /// Returns false when dbo.LConfig holds a row with LType 'Client' and LMode 'Offline', and
        /// true in every other case. A new SetupHelper is created per call to run the query against
        /// connectionString.
        /// </summary>
        public bool CheckingDatabaseOnlineOrOffline(string connectionString)
        {
            // The IF/ELSE makes the query select exactly one value, 1 when the offline client row
            // exists and 0 when it does not. This gives GetResult a single scalar to return.
            var query = " if Exists(select LType from dbo.LConfig where LType = 'Client' and LMode = 'Offline') " +
                        Environment.NewLine + " select 1 " +
                        Environment.NewLine + " else " +
                        Environment.NewLine + " select 0";
            var setupHelperObj = new SetupHelper();
            // The result is handled as text, so the test below compares it with the string "1"
            // rather than a number.
            var value = setupHelperObj.GetResult(connectionString, query);
            // A null or empty result, "0", or any text other than "1" falls through to true. So
            // only a confirmed offline client row yields false.
            if (!string.IsNullOrEmpty(value) && value =="1")
            {
                // "1" means the offline client configuration row exists, so the database is
                // reported as not online.
                return false;
            }
            // Reached for "0" and for any result that is not exactly "1", including null or empty.
            return true;
        }

    }
}
