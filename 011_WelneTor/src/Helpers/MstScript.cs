/*
 * Builds T-SQL seed scripts as strings and returns them; nothing here runs them against a
 * database. Each method reads the date and time strings once through GetDateYYYYmmDD and
 * GetTimeByTimeFormat, and turns MstIdsEnum members into row ids with Convert.ToInt64 and into
 * names with GetEnumDescription. Most methods fill the twelve-column dbo.Mst insert and then add
 * rows to related tables keyed by the new ids. The methods reference each other's ids:
 * UserRoleScript points at the ids UserRoleTypesScript creates, and UsersScript points at the ids
 * UserRoleScript creates. Only GetZRATaxClassesScript checks for existing rows; every other method
 * inserts unconditionally.
 */
using CalroVio.Enums;
using System;
using System.Text;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        #region Sizes
        /// <summary>
        /// Returns two INSERT statements joined together. The first adds seventeen dbo.Mst rows for
        /// _10009100000043 through _10009100000059. The second gives each of those ids its
        /// position, 1 to 17, in dbo.MstSizeSequence.
        /// </summary>
        public string CYRARELGetSizesScript()
        {
            #region Dates
            // Both values are read once, so every row in the script carries the same CreatedDate
            // and CreatedTime.
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // The argument slots are shared across rows. {2} (1136) fills both TypeId and RoleId,
            // {3} is the common ParentId, {4}/{5} are date and time, and {6} is the line break.
            // Each row takes its own id/name pair from {0}/{1}, then {7}/{8}, {9}/{10} and so on
            // up to {37}/{38}, which gives 17 rows. The last row ends in a line break and not a
            // comma, which closes the VALUES list before script2 is appended.
            string script = string.Format(
                " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                " Values  (" +
                "{0}, '{1}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({7}, '{8}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({9}, '{10}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({11}, '{12}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({13}, '{14}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({15}, '{16}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({17}, '{18}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({19}, '{20}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({21}, '{22}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({23}, '{24}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({25}, '{26}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({27}, '{28}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({29}, '{30}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({31}, '{32}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({33}, '{34}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({35}, '{36}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}'), {6}" +
                " ({37}, '{38}', {2}, {3}, '', '', 0, 0, {2}, 1,'{4}', '{5}') {6}",
                Convert.ToInt64(MstIdsEnum._10009100000043),
                GetEnumDescription(MstIdsEnum._10009100000043),
                1136,
                Convert.ToInt64(MstIdsEnum._10010100000025),
                date,
                time,
                Environment.NewLine,
                Convert.ToInt64(MstIdsEnum._10009100000044),
                GetEnumDescription(MstIdsEnum._10009100000044),
                Convert.ToInt64(MstIdsEnum._10009100000045),
                GetEnumDescription(MstIdsEnum._10009100000045),
                Convert.ToInt64(MstIdsEnum._10009100000046),
                GetEnumDescription(MstIdsEnum._10009100000046),
                Convert.ToInt64(MstIdsEnum._10009100000047),
                GetEnumDescription(MstIdsEnum._10009100000047),
                Convert.ToInt64(MstIdsEnum._10009100000048),
                GetEnumDescription(MstIdsEnum._10009100000048),
                Convert.ToInt64(MstIdsEnum._10009100000049),
                GetEnumDescription(MstIdsEnum._10009100000049),
                Convert.ToInt64(MstIdsEnum._10009100000050),
                GetEnumDescription(MstIdsEnum._10009100000050),
                Convert.ToInt64(MstIdsEnum._10009100000051),
                GetEnumDescription(MstIdsEnum._10009100000051),
                Convert.ToInt64(MstIdsEnum._10009100000052),
                GetEnumDescription(MstIdsEnum._10009100000052),
                Convert.ToInt64(MstIdsEnum._10009100000053),
                GetEnumDescription(MstIdsEnum._10009100000053),
                Convert.ToInt64(MstIdsEnum._10009100000054),
                GetEnumDescription(MstIdsEnum._10009100000054),
                Convert.ToInt64(MstIdsEnum._10009100000055),
                GetEnumDescription(MstIdsEnum._10009100000055),
                Convert.ToInt64(MstIdsEnum._10009100000056),
                GetEnumDescription(MstIdsEnum._10009100000056),
                Convert.ToInt64(MstIdsEnum._10009100000057),
                GetEnumDescription(MstIdsEnum._10009100000057),
                Convert.ToInt64(MstIdsEnum._10009100000058),
                GetEnumDescription(MstIdsEnum._10009100000058),
                Convert.ToInt64(MstIdsEnum._10009100000059),
                GetEnumDescription(MstIdsEnum._10009100000059)

                );
            // {1} is the shared line break, and {0} then {2}..{17} hold the ids in the same order
            // as the dbo.Mst rows. So _10009100000043 gets sequence 1 and _10009100000059 gets 17.
            // Adding or reordering a size means changing both format strings and both argument
            // lists together.
            string script2 = string.Format(
                "Insert Into dbo.MstSizeSequence values " +
                " (0,{0}, 1), {1}" +
                " (0,{2}, 2), {1}" +
                " (0,{3}, 3), {1}" +
                " (0,{4}, 4), {1}" +
                " (0,{5},5), {1}" +
                " (0,{6},6), {1}" +
                " (0,{7}, 7), {1}" +
                " (0,{8}, 8), {1}" +
                " (0,{9}, 9), {1}" +
                " (0,{10},10), {1}" +
                " (0,{11},11), {1}" +
                " (0,{12}, 12), {1}" +
                " (0,{13},13), {1}" +
                " (0,{14}, 14), {1}" +
                " (0,{15}, 15), {1}" +
                " (0,{16}, 16), {1}" +
                " (0,{17}, 17) {1}",
                Convert.ToInt64(MstIdsEnum._10009100000043),
                Environment.NewLine,
                Convert.ToInt64(MstIdsEnum._10009100000044),
                Convert.ToInt64(MstIdsEnum._10009100000045),
                Convert.ToInt64(MstIdsEnum._10009100000046),
                Convert.ToInt64(MstIdsEnum._10009100000047),
                Convert.ToInt64(MstIdsEnum._10009100000048),
                Convert.ToInt64(MstIdsEnum._10009100000049),
                Convert.ToInt64(MstIdsEnum._10009100000050),
                Convert.ToInt64(MstIdsEnum._10009100000051),
                Convert.ToInt64(MstIdsEnum._10009100000052),
                Convert.ToInt64(MstIdsEnum._10009100000053),
                Convert.ToInt64(MstIdsEnum._10009100000054),
                Convert.ToInt64(MstIdsEnum._10009100000055),
                Convert.ToInt64(MstIdsEnum._10009100000056),
                Convert.ToInt64(MstIdsEnum._10009100000057),
                Convert.ToInt64(MstIdsEnum._10009100000058),
                Convert.ToInt64(MstIdsEnum._10009100000059)
                );
            // The dbo.Mst insert already ends with a line break, so this joins them as two
            // statements in one batch with no separator added here.
            script += script2;

            return script;
        }
        #endregion

        #region Barcode Policy
        /// <summary>
        /// Creates one parent and two child dbo.Mst rows, then the barcode settings for each child.
        /// The script is a single string of six INSERT statements separated by line breaks.
        /// </summary>
        public string CYRARELBarcodePolicyScript()
        {
            #region Dates
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // The first row (_10009100000076) has ParentId 0 and GroupId 1. The other two rows use
            // {0} as their ParentId and GroupId 0, so they hang under the first. {2} (1685) fills
            // TypeId, RoleId and the first two columns of every barcode row. {6} (_10009100000077)
            // gets one incremental-data row and one policy-details row. {8} (_10009100000078) gets
            // one incremental-data row and two policy-details rows, with sequence 1 'LCodeId' and
            // sequence 2 'BrandId'. The final statement has no trailing line break.
            string sqlCmd = string.Format(
                " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) "
                + " Values  {5}"
                + " ({0}, '{1}', {2}, 0, '', '', 0, 1, {2}, 1,'{3}', '{4}'), {5}"
                + " ({6}, '{7}', {2}, {0}, '', '', 0, 0, {2}, 1,'{3}', '{4}'), {5}"
                + " ({8}, '{9}', {2}, {0}, '', '', 0, 0, {2}, 1,'{3}', '{4}') {5}"

                + " Insert into dbo.BarcodeIncrementalData Values({2},{2},{6},7,0,0,10,0) {5}"
                + " Insert into dbo.BarcodePolicyDetails Values({2},{2},{6},1,'LCodeId',1,'None',3) {5}"
                + " Insert into dbo.BarcodeIncrementalData Values({2},{2},{8},5,0,0,12,0) {5}"
                + " Insert into dbo.BarcodePolicyDetails Values({2},{2},{8},1,'LCodeId',1,'None',3) {5}"
                + " Insert into dbo.BarcodePolicyDetails Values({2},{2},{8},2,'BrandId',2,'None',4)"

                , Convert.ToInt64(MstIdsEnum._10009100000076)
                , GetEnumDescription(MstIdsEnum._10009100000076)
                , 1685
                , date
                , time
                , Environment.NewLine
                , Convert.ToInt64(MstIdsEnum._10009100000077)
                , GetEnumDescription(MstIdsEnum._10009100000077)
                , Convert.ToInt64(MstIdsEnum._10009100000078)
                , GetEnumDescription(MstIdsEnum._10009100000078)

                );

            // sqlCmd is already a string, so ToString returns the same text.
            return sqlCmd.ToString();
        }
        #endregion

        #region Default Users
        /// <summary>
        /// Inserts two dbo.Mst rows with the literal ids 1 and 2 and TypeId 9901.
        /// </summary>
        public string DefaultUsersScript()
        {
            #region Dates
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // The text is built by concatenation instead of string.Format. The date and time are
            // spliced between quote marks, and the second row follows a comma and a line break in
            // the same VALUES list.
            string sqlCmd = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
            "GroupId, RoleId, UserId, CreatedDate, CreatedTime)" +
            " Values (1,'Administrator', 9901,0, '', '', 0, 0, 9901, 1,'" + date + "', '" + time + "'), "
               + Environment.NewLine +
               " (2,'FA', 9901,0, '', '', 0, 0, 9901, 1,'" + date + "', '" + time + "')";

            return sqlCmd.ToString();
        }
        #endregion

        #region User Role Types
        /// <summary>
        /// Inserts four dbo.Mst rows under TypeId 1200. UserRoleScript later refers to the last
        /// three ids here (_210, _211, _212) as role-type ids.
        /// </summary>
        public string UserRoleTypesScript()
        {
            #region Dates
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // The first row, _10009100000209, has ParentId 0. Rows _210, _211 and _212 use {0} as
            // their ParentId, which places them under _209. {4} is the line break that also opens
            // the VALUES list.
            string sqlCmd = string.Format(
                "Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                "Values  {4}" +
                "({0}, '{1}', 1200, 0, '', '', 0, 0, 1200, 1, '{2}', '{3}'), {4}" +
                " ({5}, '{6}', 1200,{0}, '', '', 0, 0, 1200, 1,'{2}', '{3}'), {4}" +
                " ({7}, '{8}', 1200,{0}, '', '', 0, 0, 1200, 1,'{2}', '{3}'), {4}" +
                " ({9}, '{10}', 1200,{0}, '', '', 0, 0, 1200, 1,'{2}', '{3}')"
                , Convert.ToInt64(MstIdsEnum._10009100000209)
                , GetEnumDescription(MstIdsEnum._10009100000209)
                , date
                , time
                , Environment.NewLine
                , Convert.ToInt64(MstIdsEnum._10009100000210)
                , GetEnumDescription(MstIdsEnum._10009100000210)
                , Convert.ToInt64(MstIdsEnum._10009100000211)
                , GetEnumDescription(MstIdsEnum._10009100000211)
                , Convert.ToInt64(MstIdsEnum._10009100000212)
                , GetEnumDescription(MstIdsEnum._10009100000212)


                );

            return sqlCmd.ToString();
        }
        #endregion

        #region User Role Mapping
        /// <summary>
        /// Inserts five dbo.Mst rows under TypeId 9902, all with ParentId _10010100000027. It then
        /// maps each new id to a role-type id in dbo.MstUserRoleType, with 9902 as the first
        /// column.
        /// </summary>
        public string UserRoleScript()
        {
            #region Dates
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // The four MstUserRoleType inserts pair ids with types as follows: _79 and _80 go with
            // {12} (_210), and _81 and _808 go with {13} (_211). These statements give no column
            // list, so the three values rely on the table's column order. The explicit list in
            // sqlCmd2 shows that order as MenuItemId, MstId, UserRoleTypeId.
            string sqlCmd = string.Format(
                " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                " Values {5}" +
                " ({0}, '{1}', 9902,{2}, '', '', 0, 0, 9902, 1,'{3}', '{4}'), {5}" +
                " ({6}, '{7}', 9902, {2}, '', '', 0, 0, 9902, 1,'{3}', '{4}'), {5}" +
                " ({8}, '{9}', 9902, {2}, '', '', 0, 0, 9902, 1,'{3}', '{4}'), {5}" +
                " ({10}, '{11}', 9902, {2}, '', '', 0, 0, 9902, 1,'{3}', '{4}') {5}" +
                " Insert into dbo.MstUserRoleType Values(9902, {0},{12}) {5}" +
                " Insert into dbo.MstUserRoleType Values(9902, {10},{13}) {5}" +
                " Insert into dbo.MstUserRoleType Values(9902, {8},{13}) {5}" +
                " Insert into dbo.MstUserRoleType Values(9902, {6},{12})"
                , Convert.ToInt64(MstIdsEnum._10009100000079)
                , GetEnumDescription(MstIdsEnum._10009100000079)
                , Convert.ToInt64(MstIdsEnum._10010100000027)
                , date
                , time
                , Environment.NewLine
                , Convert.ToInt64(MstIdsEnum._10009100000080)
                , GetEnumDescription(MstIdsEnum._10009100000080)
                , Convert.ToInt64(MstIdsEnum._10009100000808)
                , GetEnumDescription(MstIdsEnum._10009100000808)
                , Convert.ToInt64(MstIdsEnum._10009100000081)
                , GetEnumDescription(MstIdsEnum._10009100000081)
                , Convert.ToInt64(MstIdsEnum._10009100000210)
                , Convert.ToInt64(MstIdsEnum._10009100000211)

                );

            // This is a const template with hard-coded \r\n line breaks, not Environment.NewLine.
            // Its dbo.Mst insert names only ten columns, so CreatedDate and CreatedTime are left
            // out for this row. The MstUserRoleType insert names its columns explicitly.
            const string sqlCmd2 = "Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId) Values  \r\n" +
                "({0}, '{1}', 9902, {2}, '', '', 0, 0, 9902, 1) \r\n" +
                "Insert into dbo.MstUserRoleType (MenuItemId, MstId,UserRoleTypeId) values\r\n" +
                "(9902,{0},{3})";
            // The extra row _10009100000213 gets the same parent (_10010100000027) as the rows
            // above and is mapped to role type _212. A line break is added first so the appended
            // statements start on a new line.
            sqlCmd += Environment.NewLine + string.Format(sqlCmd2,
                Convert.ToInt64(MstIdsEnum._10009100000213),
                GetEnumDescription(MstIdsEnum._10009100000213),
                Convert.ToInt64(MstIdsEnum._10010100000027),
                Convert.ToInt64(MstIdsEnum._10009100000212));

            return sqlCmd.ToString();
        }
        #endregion

        #region Users
        /// <summary>
        /// Creates three users named 'admin', 'stock' and 'pos', with ids _84, _82 and _83. Each
        /// user then gets a UserCredentials row, a MstMaxDiscountRate row, a UserBranches row and a
        /// MstUserId row. The role ids are the ones UserRoleScript inserts.
        /// </summary>
        public string UsersScript()
        {
            #region Dates
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // These dbo.Mst inserts have no column list and supply thirteen values, one more than
            // the twelve columns named elsewhere. They therefore depend on the table's full column
            // order. UserCredentials pairs admin with role _81, stock with _80 and pos with _79,
            // and all three use _808 in the last column. UserBranches repeats the same
            // user-to-role pairs with 1 and _10010100000070. MstUserId assigns 11, 12 and 13 in
            // user order. The tab inside the first MstUserId values list is ordinary whitespace to
            // SQL.
            string sqlCmd2 = " Insert Into dbo.Mst Values(" + Convert.ToInt64(MstIdsEnum._10009100000084) + ", 'admin', 9901, 0, '', '', 0, 0, 9901, 1,'" + date + "', '" + time + "','') " +
                                           Environment.NewLine +
                                           " Insert Into dbo.Mst Values(" + Convert.ToInt64(MstIdsEnum._10009100000082) + ", 'stock', 9901, 0, '', '', 0, 0, 9901, 1,'" + date + "', '" + time + "','') " +
                                           Environment.NewLine +
                                           " Insert Into dbo.Mst Values(" + Convert.ToInt64(MstIdsEnum._10009100000083) + ", 'pos', 9901, 0, '', '', 0, 0, 9901, 1,'" + date + "', '" + time + "','') " +
                                           Environment.NewLine +
                                           " Insert into dbo.UserCredentials Values(" + Convert.ToInt64(MstIdsEnum._10009100000084) + ",'admin','a'," + Convert.ToInt64(MstIdsEnum._10009100000081) + "," + Convert.ToInt64(MstIdsEnum._10009100000808) + ")" +
                                           Environment.NewLine +
                                           " Insert into dbo.UserCredentials Values(" + Convert.ToInt64(MstIdsEnum._10009100000082) + ",'stock','123'," + Convert.ToInt64(MstIdsEnum._10009100000080) + "," + Convert.ToInt64(MstIdsEnum._10009100000808) + ")" +
                                           Environment.NewLine +
                                           " Insert into dbo.UserCredentials Values(" + Convert.ToInt64(MstIdsEnum._10009100000083) + ",'pos','123'," + Convert.ToInt64(MstIdsEnum._10009100000079) + "," + Convert.ToInt64(MstIdsEnum._10009100000808) + ") " +
                                           Environment.NewLine +
                                           " Insert into dbo.MstMaxDiscountRate Values(9901,9901," + Convert.ToInt64(MstIdsEnum._10009100000084) + ",99,'')  " +
                                           Environment.NewLine +
                                           " Insert into dbo.UserBranches Values(9901,9901,1," + Convert.ToInt64(MstIdsEnum._10009100000084) + "," + Convert.ToInt64(MstIdsEnum._10009100000081) + "," + Convert.ToInt64(MstIdsEnum._10010100000070) + ") " +
                                           Environment.NewLine +
                                           " Insert into dbo.MstUserId Values(11,9901,\t9901," + Convert.ToInt64(MstIdsEnum._10009100000084) + ") " +
                                           Environment.NewLine +
                                           " Insert into dbo.MstMaxDiscountRate Values(9901,9901," + Convert.ToInt64(MstIdsEnum._10009100000082) + ",99,'') " +
                                           Environment.NewLine +
                                           " Insert into dbo.UserBranches Values(9901,9901,1," + Convert.ToInt64(MstIdsEnum._10009100000082) + "," + Convert.ToInt64(MstIdsEnum._10009100000080) + "," + Convert.ToInt64(MstIdsEnum._10010100000070) + ")" +
                                           Environment.NewLine +
                                           " Insert into dbo.MstUserId Values(12,9901,9901," + Convert.ToInt64(MstIdsEnum._10009100000082) + ")" +
                                           Environment.NewLine +
                                           " Insert into dbo.MstMaxDiscountRate Values(9901,9901," + Convert.ToInt64(MstIdsEnum._10009100000083) + ",99,'')  " +
                                           Environment.NewLine +
                                           " Insert into dbo.UserBranches Values(9901,9901,1," + Convert.ToInt64(MstIdsEnum._10009100000083) + "," + Convert.ToInt64(MstIdsEnum._10009100000079) + "," + Convert.ToInt64(MstIdsEnum._10010100000070) + ") " +
                                           Environment.NewLine +
                                           " Insert into dbo.MstUserId Values(13,9901,9901," + Convert.ToInt64(MstIdsEnum._10009100000083) + ")";

            // This is a single string with one INSERT per line and no trailing line break after
            // the last statement.
            return sqlCmd2;
        }
        #endregion

        #region Tax Class
        /// <summary>
        /// Adds three tax-class rows under TypeId 1107, all with ParentId _10010100000012. Each
        /// insert is wrapped in an "if not exists" check on MstId, so running the script again
        /// skips ids that are already present.
        /// </summary>
        public string GetZRATaxClassesScript()
        {
            // Each block is added with AppendLine, which puts a line break after each "end". The
            // three guarded blocks therefore end up on separate lines.
            StringBuilder sqlCmd = new StringBuilder();
            #region Dates
            var date = GetDateYYYYmmDD();
            var time = GetTimeByTimeFormat();
            #endregion

            // The id is passed twice: {0} feeds the existence check and {1} feeds the inserted
            // MstId. If you change one argument, change the other too, or the check will test a
            // different row from the one being inserted.
            sqlCmd.AppendLine(string.Format(
                "if not exists (select MstId from dbo.Mst where MstId = {0})\r\nBegin\r\n" +
                "Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                "Values \r\n" +
                "( {1}, '{2}', 1107, {3}, '', '', 0, 0, 1107, 1,'{4}', '{5}')\r\n" +
                "end",
                Convert.ToInt64(MstIdsEnum._10009100000085),
                Convert.ToInt64(MstIdsEnum._10009100000085),
                GetEnumDescription(MstIdsEnum._10009100000085),
                Convert.ToInt64(MstIdsEnum._10010100000012),
                date,
                time));

            // Same guarded template for _10009100000086. Only the id and its description change
            // from the block above.
            sqlCmd.AppendLine(string.Format(
                "if not exists (select MstId from dbo.Mst where MstId = {0})\r\nBegin\r\n" +
                "Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                "Values \r\n" +
                "( {1}, '{2}', 1107, {3}, '', '', 0, 0, 1107, 1,'{4}', '{5}')\r\n" +
                "end",
                Convert.ToInt64(MstIdsEnum._10009100000086),
                Convert.ToInt64(MstIdsEnum._10009100000086),
                GetEnumDescription(MstIdsEnum._10009100000086),
                Convert.ToInt64(MstIdsEnum._10010100000012),
                date,
                time));

            // Same guarded template for _10009100000087, the last of the three classes.
            sqlCmd.AppendLine(string.Format(
                "if not exists (select MstId from dbo.Mst where MstId = {0})\r\nBegin\r\n" +
                "Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive," +
                "GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
                "Values \r\n" +
                "( {1}, '{2}', 1107, {3}, '', '', 0, 0, 1107, 1,'{4}', '{5}')\r\n" +
                "end",
                Convert.ToInt64(MstIdsEnum._10009100000087),
                Convert.ToInt64(MstIdsEnum._10009100000087),
                GetEnumDescription(MstIdsEnum._10009100000087),
                Convert.ToInt64(MstIdsEnum._10010100000012),
                date,
                time));

            // The result ends with a line break because AppendLine is used for every block.
            return sqlCmd.ToString();
        }
        #endregion
    }
}
