/*
 * Builds a SQL Server upgrade script, one schema version at a time, by appending the table changes
 * (DDL) for a given version number to text passed in. GetTablesScript is the single entry point:
 * it maps a version number to the method that owns that version's SQL. Lower versions are written
 * as private methods of this class, the 264–2201 range goes to a TableScriptHelper2 instance, and
 * 2203 onward goes to a TableScriptHelper3 instance built from the sub-release numbers. Every
 * version method follows the same contract: take the script so far, append a line break and its
 * SQL, and return the longer string. Callers chain versions by feeding each result into the next
 * call, so call order decides statement order in the final script.
 */
using System;


namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        /// <summary>
        /// Handles the 264–2201 range in GetTablesScript; it is created once in the constructor and
        /// reused for every call on this instance.
        /// </summary>
        TableScriptHelper2 tsh;
        /// <summary>
        /// Handles every version from 2203 up; unlike tsh, it is built with both sub-release
        /// numbers, so its output can depend on which sub-release the upgrade starts from and ends
        /// at.
        /// </summary>
        TableScriptHelper3 _fitsh;
        /// <summary>
        /// Keeps the old sub-release number given to the constructor; in the code here it is
        /// assigned but not read.
        /// </summary>
        int _subReleaseNo;
        /// <summary>
        /// Both arguments are sub-release numbers, the one being upgraded from and the current one.
        /// Only the TableScriptHelper3 branch receives both; the other helpers take no arguments.
        /// </summary>
        public TablesScriptHelper(int oldsubReleaseNo, int currentSubRelNo)
        {
            _subReleaseNo = oldsubReleaseNo;
            tsh = new TableScriptHelper2();
            // Forwards both sub-release numbers so the 2203+ version methods can read them without
            // GetTablesScript passing them on each call.
            _fitsh = new TableScriptHelper3(oldsubReleaseNo, currentSubRelNo);
        }

        /// <summary>
        /// Returns script with the SQL for exactly one version appended, or script unchanged when
        /// versionNo has no case. The list has gaps (for example 160, 162, 172, 179 and 2244 have
        /// no case), and those numbers fall through silently rather than throwing. Worked example:
        /// GetTablesScript(237, "X") returns "X" + Environment.NewLine + " Alter table
        /// dbo.BillsAdjustment add TabId int default(0) Not Null". To upgrade across several
        /// versions, the caller calls this once per version and passes each result back in.
        /// </summary>
        public string GetTablesScript(int versionNo, string script)
        {
            // No default branch: an unlisted version leaves script as it came in, so a caller
            // cannot tell "no changes for this version" from "unknown version" by the return
            // value.
            switch (versionNo)
            {
                // Versions 140 through 243 are served by private methods of this class; each takes
                // only the script text.
                case 140:
                    script = Get140VersionTableScript(script);
                    break;
                case 141:
                    script = Get141VersionTableScript(script);
                    break;
                case 142:
                    script = Get142VersionTableScript(script);
                    break;
                case 143:
                    script = Get143VersionTableScript(script);
                    break;
                case 144:
                    script = Get144VersionTableScript(script);
                    break;
                case 145:
                    script = Get145VersionTableScript(script);
                    break;
                case 146:
                    script = Get146VersionTableScript(script);
                    break;
                case 147:
                    script = Get147VersionTableScript(script);
                    break;
                case 148:
                    script = Get148VersionTableScript(script);
                    break;
                case 149:
                    script = Get149VersionTableScript(script);
                    break;
                case 150:
                    script = Get150VersionTableScript(script);
                    break;
                case 151:
                    script = Get151VersionTableScript(script);
                    break;
                case 152:
                    script = Get152VersionTableScript(script);
                    break;
                case 153:
                    script = Get153VersionTableScript(script);
                    break;
                case 154:
                    script = Get154VersionTableScript(script);
                    break;
                case 155:
                    script = Get155VersionTableScript(script);
                    break;
                case 156:
                    script = Get156VersionTableScript(script);
                    break;
                case 157:
                    script = Get157VersionTableScript(script);
                    break;
                case 158:
                    script = Get158VersionTableScript(script);
                    break;
                case 159:
                    script = Get159VersionTableScript(script);
                    break;
                case 161:
                    script = Get161VersionTableScript(script);
                    break;
                case 163:
                    script = Get163VersionTableScript(script);
                    break;
                case 164:
                    script = Get164VersionTableScript(script);
                    break;
                case 165:
                    script = Get165VersionTableScript(script);
                    break;
                case 166:
                    script = Get166VersionTableScript(script);
                    break;
                case 167:
                    script = Get167VersionTableScript(script);
                    break;
                case 168:
                    script = Get168VersionTableScript(script);
                    break;
                case 169:
                    script = Get169VersionTableScript(script);
                    break;
                case 170:
                    script = Get170VersionTableScript(script);
                    break;
                case 171:
                    script = Get171VersionTableScript(script);
                    break;
                case 173:
                    script = Get173VersionTableScript(script);
                    break;
                case 174:
                    script = Get174VersionTableScript(script);
                    break;
                case 175:
                    script = Get175VersionTableScript(script);
                    break;
                case 176:
                    script = Get176VersionTableScript(script);
                    break;
                case 177:
                    script = Get177VersionTableScript(script);
                    break;
                case 178:
                    script = Get178VersionTableScript(script);
                    break;
                case 180:
                    script = Get180VersionTableScript(script);
                    break;
                case 181:
                    script = Get181VersionTableScript(script);
                    break;
                case 185:
                    script = Get185VersionTableScript(script);
                    break;
                case 186:
                    script = Get186VersionTableScript(script);
                    break;
                case 187:
                    script = Get187VersionTableScript(script);
                    break;
                case 188:
                    script = Get188VersionTableScript(script);
                    break;
                case 190:
                    script = Get190VersionTableScript(script);
                    break;
                case 191:
                    script = Get191VersionTableScript(script);
                    break;
                case 192:
                    script = Get192VersionTableScript(script);
                    break;
                case 194:
                    script = Get194VersionTableScript(script);
                    break;
                case 198:
                    script = Get198VersionTableScript(script);
                    break;
                case 199:
                    script = Get199VersionTableScript(script);
                    break;
                case 200:
                    script = Get200VersionTableScript(script);
                    break;
                case 202:
                    script = Get202VersionTableScript(script);
                    break;
                case 203:
                    script = Get203VersionTableScript(script);
                    break;
                case 204:
                    script = Get204VersionTableScript(script);
                    break;
                case 205:
                    script = Get205VersionTableScript(script);
                    break;
                case 208:
                    script = Get208VersionTableScript(script);
                    break;
                case 209:
                    script = Get209VersionTableScript(script);
                    break;
                case 210:
                    script = Get210VersionTableScript(script);
                    break;
                case 211:
                    script = Get211VersionTableScript(script);
                    break;
                case 212:
                    script = Get212VersionTableScript(script);
                    break;
                case 215:
                    script = Get215VersionTableScript(script);
                    break;
                case 218:
                    script = Get218VersionTableScript(script);
                    break;
                case 219:
                    script = Get219VersionTableScript(script);
                    break;
                case 223:
                    script = Get223VersionTableScript(script);
                    break;
                case 224:
                    script = Get224VersionTableScript(script);
                    break;
                case 226:
                    script = Get226VersionTableScript(script);
                    break;
                case 228:
                    script = Get228VersionTableScript(script);
                    break;
                case 230:
                    script = Get230VersionTableScript(script);
                    break;
                case 234:
                    script = Get234VersionTableScript(script);
                    break;
                case 235:
                    script = Get235VersionTableScript(script);
                    break;
                case 237:
                    script = Get237VersionTableScript(script);
                    break;
                case 241:
                    script = Get241VersionTableScript(script);
                    break;
                case 242:
                    script = Get242VersionTableScript(script);
                    break;
                case 243:
                    script = Get243VersionTableScript(script);
                    break;
                // From 264 the work moves to tsh; the calls have the same shape as the private
                // methods, script in and script out.
                case 264:
                    script = tsh.Get264VersionTableScript(script);
                    break;
                case 266:
                    script = tsh.Get266VersionTableScript(script);
                    break;
                case 270:
                    script = tsh.Get270VersionTableScript(script);
                    break;
                case 272:
                    script = tsh.Get272VersionTableScript(script);
                    break;
                case 282:
                    script = tsh.Get282VersionTableScript(script);
                    break;
                case 286:
                    script = tsh.Get286VersionTableScript(script);
                    break;
                case 316:
                    script = tsh.Get316VersionTableScript(script);
                    break;
                case 318:
                    script = tsh.Get318VersionTableScript(script);
                    break;
                case 319:
                    script = tsh.Get319VersionTableScript(script);
                    break;
                case 326:
                    script = tsh.Get326VersionTableScript(script);
                    break;
                case 328:
                    script = tsh.Get328VersionTableScript(script);
                    break;
                case 330:
                    script = tsh.Get330VersionTableScript(script);
                    break;
                case 336:
                    script = tsh.Get336VersionTableScript(script);
                    break;
                case 343:
                    script = tsh.Get343VersionTableScript(script);
                    break;
                case 348:
                    script = tsh.Get348VersionTableScript(script);
                    break;
                case 350:
                    script = tsh.Get350VersionTableScript(script);
                    break;
                case 353:
                    script = tsh.Get353VersionTableScript(script);
                    break;
                case 354:
                    script = tsh.Get354VersionTableScript(script);
                    break;
                case 357:
                    script = tsh.Get357VersionTableScript(script);
                    break;
                case 373:
                    script = tsh.Get373VersionTableScript(script);
                    break;
                case 381:
                    script = tsh.Get381VersionTableScript(script);
                    break;
                case 384:
                    script = tsh.Get384VersionTableScript(script);
                    break;
                case 395:
                    script = tsh.Get395VersionTableScript(script);
                    break;
                case 400:
                    script = tsh.Get400VersionTableScript(script);
                    break;
                case 406:
                    script = tsh.Get406VersionTableScript(script);
                    break;
                case 423:
                    script = tsh.Get423VersionTableScript(script);
                    break;
                case 430:
                    script = tsh.Get430VersionTableScript(script);
                    break;
                case 433:
                    script = tsh.Get433VersionTableScript(script);
                    break;
                case 436:
                    script = tsh.Get436VersionTableScript(script);
                    break;
                case 439:
                    script = tsh.Get439VersionTableScript(script);
                    break;
                case 440:
                    script = tsh.Get440VersionTableScript(script);
                    break;
                case 441:
                    script = tsh.Get441VersionTableScript(script);
                    break;
                case 442:
                    script = tsh.Get442VersionTableScript(script);
                    break;
                case 443:
                    script = tsh.Get443VersionTableScript(script);
                    break;
                case 444:
                    script = tsh.Get444VersionTableScript(script);
                    break;
                case 445:
                    script = tsh.Get445VersionTableScript(script);
                    break;
                case 446:
                    script = tsh.Get446VersionTableScript(script);
                    break;
                case 447:
                    script = tsh.Get447VersionTableScript(script);
                    break;
                case 448:
                    script = tsh.Get448VersionTableScript(script);
                    break;
                case 449:
                    script = tsh.Get449VersionTableScript(script);
                    break;
                case 450:
                    script = tsh.Get450VersionTableScript(script);
                    break;
                case 451:
                    script = tsh.Get451VersionTableScript(script);
                    break;
                case 452:
                    script = tsh.Get452VersionTableScript(script);
                    break;
                case 453:
                    script = tsh.Get453VersionTableScript(script);
                    break;
                case 454:
                    script = tsh.Get454VersionTableScript(script);
                    break;
                case 455:
                    script = tsh.Get455VersionTableScript(script);
                    break;
                case 456:
                    script = tsh.Get456VersionTableScript(script);
                    break;
                case 457:
                    script = tsh.Get457VersionTableScript(script);
                    break;
                // 2201 is the last version sent to tsh; 2202 has no case and returns script
                // unchanged.
                case 2201:
                    script = tsh.Get2201VersionTableScript(script);
                    break;
                // From 2203 every call goes to _fitsh and also passes versionNo, even though the
                // method name already fixes the version. Together with the sub-release numbers
                // stored at construction, that is the input these methods receive.
                case 2203:
                    script = _fitsh.Get2203VersionTableScript(versionNo, script);
                    break;
                case 2204:
                    script = _fitsh.Get2204VersionTableScript(versionNo, script);
                    break;
                case 2205:
                    script = _fitsh.Get2205VersionTableScript(versionNo, script);
                    break;
                case 2206:
                    script = _fitsh.Get2206VersionTableScript(versionNo, script);
                    break;
                case 2207:
                    script = _fitsh.Get2207VersionTableScript(versionNo, script);
                    break;
                case 2208:
                    script = _fitsh.Get2208VersionTableScript(versionNo, script);
                    break;
                case 2209:
                    script = _fitsh.Get2209VersionTableScript(versionNo, script);
                    break;
                case 2210:
                    script = _fitsh.Get2210VersionTableScript(versionNo, script);
                    break;
                case 2211:
                    script = _fitsh.Get2211VersionTableScript(versionNo, script);
                    break;
                case 2212:
                    script = _fitsh.Get2212VersionTableScript(versionNo, script);
                    break;
                case 2213:
                    script = _fitsh.Get2213VersionTableScript(versionNo, script);
                    break;
                case 2215:
                    script = _fitsh.Get2215VersionTableScript(versionNo, script);
                    break;
                case 2216:
                    script = _fitsh.Get2216VersionTableScript(versionNo, script);
                    break;
                case 2217:
                    script = _fitsh.Get2217VersionTableScript(versionNo, script);
                    break;
                case 2218:
                    script = _fitsh.Get2218VersionTableScript(versionNo, script);
                    break;
                case 2219:
                    script = _fitsh.Get2219VersionTableScript(versionNo, script);
                    break;
                case 2220:
                    script = _fitsh.Get2220VersionTableScript(versionNo, script);
                    break;
                case 2221:
                    script = _fitsh.Get2221VersionTableScript(versionNo, script);
                    break;
                case 2222:
                    script = _fitsh.Get2222VersionTableScript(versionNo, script);
                    break;
                case 2223:
                    script = _fitsh.Get2223VersionTableScript(versionNo, script);
                    break;
                case 2224:
                    script = _fitsh.Get2224VersionTableScript(versionNo, script);
                    break;
                case 2225:
                    script = _fitsh.Get2225VersionTableScript(versionNo, script);
                    break;
                case 2226:
                    script = _fitsh.Get2226VersionTableScript(versionNo, script);
                    break;
                case 2227:
                    script = _fitsh.Get2227VersionTableScript(versionNo, script);
                    break;
                case 2228:
                    script = _fitsh.Get2228VersionTableScript(versionNo, script);
                    break;
                case 2229:
                    script = _fitsh.Get2229VersionTableScript(versionNo, script);
                    break;
                case 2230:
                    script = _fitsh.Get2230VersionTableScript(versionNo, script);
                    break;
                case 2231:
                    script = _fitsh.Get2231VersionTableScript(versionNo, script);
                    break;
                case 2232:
                    script = _fitsh.Get2232VersionTableScript(versionNo, script);
                    break;
                case 2233:
                    script = _fitsh.Get2233VersionTableScript(versionNo, script);
                    break;
                case 2234:
                    script = _fitsh.Get2234VersionTableScript(versionNo, script);
                    break;
                case 2235:
                    script = _fitsh.Get2235VersionTableScript(versionNo, script);
                    break;
                case 2236:
                    script = _fitsh.Get2236VersionTableScript(versionNo, script);
                    break;
                case 2237:
                    script = _fitsh.Get2237VersionTableScript(versionNo, script);
                    break;
                case 2238:
                    script = _fitsh.Get2238VersionTableScript(versionNo, script);
                    break;
                case 2239:
                    script = _fitsh.Get2239VersionTableScript(versionNo, script);
                    break;
                case 2240:
                    script = _fitsh.Get2240VersionTableScript(versionNo, script);
                    break;
                case 2241:
                    script = _fitsh.Get2241VersionTableScript(versionNo, script);
                    break;
                case 2242:
                    script = _fitsh.Get2242VersionTableScript(versionNo, script);
                    break;
                case 2243:
                    script = _fitsh.Get2243VersionTableScript(versionNo, script);
                    break;
                case 2245:
                    script = _fitsh.Get2245VersionTableScript(versionNo, script);
                    break;
                case 2246:
                    script = _fitsh.Get2246VersionTableScript(versionNo, script);
                    break;
                case 2247:
                    script = _fitsh.Get2247VersionTableScript(versionNo, script);
                    break;
                case 2249:
                    script = _fitsh.Get2249VersionTableScript(versionNo, script);
                    break;
                case 2250:
                    script = _fitsh.Get2250VersionTableScript(versionNo, script);
                    break;
                case 2251:
                    script = _fitsh.Get2251VersionTableScript(versionNo, script);
                    break;
                case 2252:
                    script = _fitsh.Get2252VersionTableScript(versionNo, script);
                    break;
                case 2253:
                    script = _fitsh.Get2253VersionTableScript(versionNo, script);
                    break;
            }
            // Strings are immutable, so each branch rebinds the local script to the helper's new
            // string; returning it is the only way the appended SQL reaches the caller.
            return script;
        }

        /// <summary>
        /// Appends the version 243 changes: two new columns on dbo.Header, and removal of two
        /// tables by name if they exist.
        /// </summary>
        private string Get243VersionTableScript(string script)
        {
            // The comma that starts the second line continues the same ALTER TABLE ... ADD list,
            // so both columns are added in one statement. Existing rows get '' and 1800-01-01
            // because the columns are NOT NULL with defaults. Each DROP is guarded by a
            // sys.objects lookup restricted to type 'U' (user table), so a missing table, or a
            // non-table object with that name, is skipped instead of raising an error.
            string tablesql = @" Alter Table dbo.Header Add BRSStatus nvarchar(250) Default('') NOT NULL " + Environment.NewLine +
                              @" ,BRSClearDate datetime Default ('1800-01-01') NOT NULL " + Environment.NewLine +
                              @" IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[jdoe]') AND type in (N'U')) " + Environment.NewLine +
                              @" DROP TABLE [dbo].[jdoe] " + Environment.NewLine +
                              @" IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[inserted]') AND type in (N'U')) " + Environment.NewLine +
                              @" DROP TABLE [dbo].[inserted]";
            // Same pattern as every version method: a line break goes before the new SQL, so it
            // never runs into the last token of the previous version's text, even when that text
            // ends without whitespace.
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 242 changes, which add thirteen columns to dbo.ModifiedSalesRate.
        /// That table is created by the version 241 SQL, so the 241 text must already be in the
        /// script, or already applied to the database, before this runs.
        /// </summary>
        private string Get242VersionTableScript(string script)
        {
            // One ALTER TABLE statement: each line but the last ends with a comma to continue the
            // ADD list. Every column is NOT NULL with a default, so rows already in the table are
            // filled with 0, '' or 0 for MRP, and the statement does not fail on non-empty data.
            string tablesql = @" Alter table dbo.ModifiedSalesRate add ProductId bigint default(0) not null, " + Environment.NewLine +
                              @" ColorId bigint default(0) not null, " + Environment.NewLine +
                              @" SizeId bigint default(0) not null, " + Environment.NewLine +
                              @" BrandId bigint default(0) not null, " + Environment.NewLine +
                              @" CategoryId bigint default(0) not null, " + Environment.NewLine +
                              @" SubCategoryId bigint default(0) not null, " + Environment.NewLine +
                              @" TypeId bigint default(0) not null, " + Environment.NewLine +
                              @" SubTypeId bigint default(0) not null, " + Environment.NewLine +
                              @" StyleId bigint default(0) not null, " + Environment.NewLine +
                              @" VariantId bigint default(0) not null, " + Environment.NewLine +
                              @" ConsignmentNo nvarchar(250) default('') not null, " + Environment.NewLine +
                              @" PartNo2 nvarchar(250) default('') not null, " + Environment.NewLine +
                              @" MRP decimal(18,6) default(0) not null";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 241 changes: a type change on one Products column, then creation of
        /// dbo.ModifiedSalesRate with a default for every column except the identity key.
        /// </summary>
        private string Get241VersionTableScript(string script)
        {
            // The Products ALTER COLUMN and the CREATE TABLE are separated only by a line break,
            // without semicolons or GO, so the whole text is sent as one T-SQL batch. CREATE TABLE
            // fails if ModifiedSalesRate already exists, so this version's SQL can only be applied
            // once. Defaults are added afterwards by separate ALTER TABLE ... ADD DEFAULT
            // statements without constraint names, so SQL Server generates the names. UpdatedDate
            // defaults to getdate(), the server's current date and time at insert.
            string tablesql = @" Alter table dbo.Products Alter Column EdCessRate decimal(18,6) " + Environment.NewLine +
                              @" CREATE TABLE [dbo].[ModifiedSalesRate]( " + Environment.NewLine +
                              @" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                              @" [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                              @" [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [ExchangeRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                              @" [SalesRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                              @" [UserId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [UpdatedDate] [datetime] NOT NULL, " + Environment.NewLine +
                              @" [UpdatedTime] [nvarchar](250) NOT NULL " + Environment.NewLine +
                              @" ) ON [PRIMARY] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [SalesRate] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT (getdate()) FOR [UpdatedDate] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ('') FOR [UpdatedTime]";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 237 change: a NOT NULL TabId column on dbo.BillsAdjustment. Its
        /// default of 0 fills existing rows.
        /// </summary>
        private string Get237VersionTableScript(string script)
        {
            string tablesql = @" Alter table dbo.BillsAdjustment add TabId int default(0) Not Null";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 235 changes to four tables. Products, AccountingBarcodes and
        /// UniqueAccountingBarcodes each get the same six columns. BarcodeAttributes gets only the
        /// first four (TypeId, SubTypeId, StyleId, VariantId), without MarginRate or SDiscRate.
        /// </summary>
        private string Get235VersionTableScript(string script)
        {
            // Each table's ADD list ends on a line without a trailing comma, and the next line
            // starts a new Alter Table; that is the only boundary between the four statements.
            // Adding a comma there would turn the next "Alter Table" into part of the column list
            // and break the batch. All the added columns are NOT NULL with 0 or 0.0 defaults, so
            // existing rows are filled.
            string tablesql = @" Alter table dbo.Products " + Environment.NewLine +
                              @" Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" VariantId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" MarginRate decimal(18,6) default(0.0) NOT NULL, " + Environment.NewLine +
                              @" SDiscRate decimal(18,6) default(0.0) NOT NULL " + Environment.NewLine +
                              @" Alter Table dbo.AccountingBarcodes  " + Environment.NewLine +
                              @" Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" VariantId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" MarginRate decimal(18,6) default(0.0) NOT NULL, " + Environment.NewLine +
                              @" SDiscRate decimal(18,6) default(0.0) NOT NULL " + Environment.NewLine +
                              @" Alter Table dbo.UniqueAccountingBarcodes " + Environment.NewLine +
                              @" Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" VariantId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" MarginRate decimal(18,6) default(0.0) NOT NULL, " + Environment.NewLine +
                              @" SDiscRate decimal(18,6) default(0.0) NOT NULL " + Environment.NewLine +
                              @" Alter Table dbo.BarcodeAttributes  " + Environment.NewLine +
                              @" Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                              @" VariantId bigint default(0) NOT NULL";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 234 change: creation of dbo.VoucherRenumbering, which stores its
        /// payload in an xml column.
        /// </summary>
        private string Get234VersionTableScript(string script)
        {
            // TEXTIMAGE_ON [PRIMARY] puts large-value data, here the xml column, on the PRIMARY
            // filegroup along with the rows. Only MenuItemId and TransId get defaults afterwards.
            // VoucherRenumberingData is NOT NULL with no default, so every insert must supply it.
            // The identity EntityId numbers rows from 1 in steps of 1.
            string tablesql = @" CREATE TABLE [dbo].[VoucherRenumbering]( " + Environment.NewLine +
                              @" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                              @" [MenuItemId] [int] NOT NULL," + Environment.NewLine +
                              @" [TransId] [bigint] NOT NULL," + Environment.NewLine +
                              @" [VoucherRenumberingData] [xml] NOT NULL" + Environment.NewLine +
                              @" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]" + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherRenumbering] ADD  DEFAULT ((0)) FOR [MenuItemId]" + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherRenumbering] ADD  DEFAULT ((0)) FOR [TransId]";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 230 change: removal of two triggers on the accounting-barcode data,
        /// if they exist.
        /// </summary>
        private string Get230VersionTableScript(string script)
        {
            // Each DROP TRIGGER is guarded by a lookup in sys.triggers, so if a trigger is already
            // gone the statement is skipped rather than raising an error. The extra
            // Environment.NewLine only adds a blank line between the two guarded drops; it has no
            // effect in T-SQL.
            string tablesql = @" IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrDeleteAccountingBarcodes]')) " + Environment.NewLine +
                              @" DROP TRIGGER [dbo].[TgrDeleteAccountingBarcodes] " + Environment.NewLine + Environment.NewLine +
                              @" IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertAccountingBarcodes]')) " + Environment.NewLine +
                              @" DROP TRIGGER [dbo].[TgrInsertAccountingBarcodes]";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 228 change: a NOT NULL TreeParentTypeId column on dbo.AccountsTree,
        /// with existing rows set to 0 by the default.
        /// </summary>
        private string Get228VersionTableScript(string script)
        {
            string tablesql = @" Alter table dbo.AccountsTree Add TreeParentTypeId int default(0) NOT NULL";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 226 change: a LockDays column on dbo.UserRights, 0 by default. It
        /// sits beside the CanCancel column from version 224 on the same table.
        /// </summary>
        private string Get226VersionTableScript(string script)
        {
            string tablesql = @" Alter Table dbo.UserRights Add LockDays int default(0) NOT NULL";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 224 change: a CanCancel int column on dbo.UserRights. The 0 default
        /// fills existing rows, so the NOT NULL constraint holds for data already present.
        /// </summary>
        private string Get224VersionTableScript(string script)
        {
            string tablesql = @" Alter Table dbo.UserRights Add CanCancel int default(0) NOT NULL";
            script = script + Environment.NewLine + tablesql;
            return script;
        }

        /// <summary>
        /// Appends the version 223 changes: creation of three tables, VoucherCancel, SMBarcodes and
        /// UniqueSMBarcodes, each followed by its default constraints. As with the other CREATE
        /// TABLE versions, none of the tables may already exist when the script runs.
        /// </summary>
        private string Get223VersionTableScript(string script)
        {
            // Each table's defaults come right after its CREATE TABLE, so every ALTER TABLE ...
            // ADD DEFAULT refers to a table created earlier in the same text; moving the ALTERs
            // above their CREATE would fail. In VoucherCancel, CancelledData (xml) has no default
            // and needs TEXTIMAGE_ON. In both barcode tables ExpiryDate defaults to getdate().
            // UniqueSMBarcodes keeps a single Qty column instead of InputQty/OutputQty and has no
            // MenuItemId, TransId, RNo or RefRNo columns.
            string tablesql = @" CREATE TABLE [dbo].[VoucherCancel]( " + Environment.NewLine +
                              @" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                              @" [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                              @" [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [VS] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [VN] [int] NOT NULL, " + Environment.NewLine +
                              @" [UserId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [CancelledDate] [datetime] NOT NULL, " + Environment.NewLine +
                              @" [CancelledTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [CancelledData] [xml] NOT NULL " + Environment.NewLine +
                              @" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ('') FOR [VS] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [VN] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT (getdate()) FOR [CancelledDate] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ('') FOR [CancelledTime] " + Environment.NewLine +
                              @" CREATE TABLE [dbo].[SMBarcodes]( " + Environment.NewLine +
                              @" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                              @" [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                              @" [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [RNo] [int] NOT NULL, " + Environment.NewLine +
                              @" [RefRNo] [int] NOT NULL, " + Environment.NewLine +
                              @" [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [ENCode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [InputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                              @" [OutputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                              @" [MRP] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                              @" [SalesRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                              @" [ExpiryDate] [datetime] NOT NULL " + Environment.NewLine +
                              @" ) ON [PRIMARY] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [RefRNo] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ('') FOR [ENCode] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [InputQty] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [OutputQty] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [MRP] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [SalesRate] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT (getdate()) FOR [ExpiryDate] " + Environment.NewLine +
                              @" CREATE TABLE [dbo].[UniqueSMBarcodes]( " + Environment.NewLine +
                              @" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                              @" [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                              @" [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [ENCode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                              @" [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                              @" [MRP] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                              @" [SalesRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                              @" [ExpiryDate] [datetime] NOT NULL " + Environment.NewLine +
                              @" ) ON [PRIMARY] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ('') FOR [ENCode] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [MRP] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [SalesRate] " + Environment.NewLine +
                              @" ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT (getdate()) FOR [ExpiryDate]";
            // The appended block holds three CREATE TABLE statements and all their defaults in one
            // string, so they arrive in the caller's script together and in this order.
            script = script + Environment.NewLine + tablesql;
            return script;
        }
    }
}
