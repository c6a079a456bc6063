/*
 * Builds T-SQL text that seeds master rows into dbo.Mst without touching a database; the caller
 * runs the returned string. Each of the three methods holds a fixed array of anonymous records
 * (enum id, code, description), loops over it, and appends one IF NOT EXISTS … INSERT block per
 * record to a StringBuilder. Because every block first checks MstId, running a script again
 * inserts each id at most once, and rows that already exist are left as they are even if their
 * code or description differ. The methods share no state, and each takes its date and time stamp
 * once per call, so all rows of one script carry the same stamp.
 */
using CalroVio.Enums;
using System;
using System.Text;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        /// <summary>
        /// Unit rows are the only ones given a ParentId, the numeric value of MstIdsEnum.ZRA_Units,
        /// which groups them under that parent; they also get Inactive and GroupId 0, and 1120 as
        /// both TypeId and RoleId.
        /// </summary>
        public string GetZRAUnitsScript()
        {
            StringBuilder zraUnitsScript = new StringBuilder();

            // Reads the local clock once and formats it directly as "yyyy-MM-dd" and "HH:mm:ss",
            // unlike the other two methods, which use the date and time helpers.
            DateTime now = System.DateTime.Now;
            string currentDate = now.ToString("yyyy-MM-dd");
            string currentTime = now.ToString("HH:mm:ss");

            // Similar units that have two codes keep separate entries whose descriptions carry the
            // code as a suffix, such as Litre_L with "L" and Litre_LTR with "LTR". The array order
            // only sets the order of the blocks in the output.
            var zraUnits = new[]
            {
                new { MstId = MstIdsEnum.Pair_4B, Code = "4B", Description = "Pair_4B" },
                new { MstId = MstIdsEnum.CAP, Code = "AV", Description = "CAP" },
                new { MstId = MstIdsEnum.Barrel, Code = "BA", Description = "Barrel" },
                new { MstId = MstIdsEnum.Bundle, Code = "BE", Description = "Bundle" },
                new { MstId = MstIdsEnum.Bag_BG, Code = "BG", Description = "Bag_BG" },
                new { MstId = MstIdsEnum.Block, Code = "BL", Description = "Block" },
                new { MstId = MstIdsEnum.BLL_Barrel, Code = "BLL", Description = "BLL Barrel" },
                new { MstId = MstIdsEnum.Box_BX, Code = "BX", Description = "Box_BX" },
                new { MstId = MstIdsEnum.Can_CA, Code = "CA", Description = "Can_CA" },
                new { MstId = MstIdsEnum.Cell, Code = "CEL", Description = "Cell" },
                new { MstId = MstIdsEnum.Centimetre, Code = "CMT", Description = "Centimetre" },
                new { MstId = MstIdsEnum.CARAT, Code = "CR", Description = "CARAT" },
                new { MstId = MstIdsEnum.Drum, Code = "DR", Description = "Drum" },
                new { MstId = MstIdsEnum.Dozen, Code = "DZ", Description = "Dozen" },
                new { MstId = MstIdsEnum.Gallon, Code = "GLL", Description = "Gallon" },
                new { MstId = MstIdsEnum.Gram, Code = "GRM", Description = "Gram" },
                new { MstId = MstIdsEnum.Gross, Code = "GRO", Description = "Gross" },
                new { MstId = MstIdsEnum.KiloGramme, Code = "KG", Description = "Kilo-Gramme" },
                new { MstId = MstIdsEnum.kilometre, Code = "KTM", Description = "kilometre" },
                new { MstId = MstIdsEnum.kilowatt, Code = "KWT", Description = "kilowatt" },
                new { MstId = MstIdsEnum.Litre_L, Code = "L", Description = "Litre_L" },
                new { MstId = MstIdsEnum.Pound, Code = "LBR", Description = "Pound" },
                new { MstId = MstIdsEnum.link, Code = "LK", Description = "link" },
                new { MstId = MstIdsEnum.Litre_LTR, Code = "LTR", Description = "Litre_LTR" },
                new { MstId = MstIdsEnum.Metre_M, Code = "M", Description = "Metre_M" },
                new { MstId = MstIdsEnum.SquareMetre, Code = "M2", Description = "Square Metre" },
                new { MstId = MstIdsEnum.CubicMetre, Code = "M3", Description = "Cubic Metre" },
                new { MstId = MstIdsEnum.Milligram, Code = "MGM", Description = "Milligram" },
                new { MstId = MstIdsEnum.Metre_MTR, Code = "MTR", Description = "Metre_MTR" },
                new { MstId = MstIdsEnum.Megawatthour, Code = "MWT", Description = "Megawatt hour (1000 kW.h)" },
                new { MstId = MstIdsEnum.Number, Code = "NO", Description = "Number" },
                new { MstId = MstIdsEnum.PartPerThousand, Code = "NX", Description = "Part Per Thousand" },
                new { MstId = MstIdsEnum.Packet, Code = "PA", Description = "Packet" },
                new { MstId = MstIdsEnum.Plate, Code = "PG", Description = "Plate" },
                new { MstId = MstIdsEnum.Pair_PR, Code = "PR", Description = "Pair_PR" },
                new { MstId = MstIdsEnum.Reel, Code = "RL", Description = "Reel" },
                new { MstId = MstIdsEnum.Roll, Code = "RO", Description = "Roll" },
                new { MstId = MstIdsEnum.Set_SET, Code = "SET", Description = "Set_SET" },
                new { MstId = MstIdsEnum.Sheet, Code = "ST", Description = "Sheet" },
                new { MstId = MstIdsEnum.TonneMetricTon, Code = "TNE", Description = "Tonne (metric ton)" },
                new { MstId = MstIdsEnum.Tube, Code = "TU", Description = "Tube" },
                new { MstId = MstIdsEnum.Pieces_item_Number, Code = "U", Description = "Pieces/item [Number]" },
                new { MstId = MstIdsEnum.Yard, Code = "YRD", Description = "Yard" }
            };

            foreach (var unit in zraUnits)
            {
                // Convert.ToInt64 writes the enum's numeric value as an integer literal, both in
                // the existence check and in the insert. Name comes from GetEnumDescription, while
                // Description takes the array text. The string values go between single quotes
                // exactly as they are, so the KiloGramme entry yields Code 'KG' and Description
                // 'Kilo-Gramme'. The verbatim string starts with a line break, so each block
                // begins on a fresh indented line.
                zraUnitsScript.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(unit.MstId)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(unit.MstId)}, '{GetEnumDescription(unit.MstId)}', 1120, {Convert.ToInt64(MstIdsEnum.ZRA_Units)}, '{unit.Code}', '{unit.Description}', 0, 0, 1120, 1, '{ currentDate }', '{ currentTime }')
            END");
            }

            // Returns all 43 guarded blocks as a single batch.
            return zraUnitsScript.ToString();
        }

        /// <summary>
        /// Writes fewer columns than the unit script: ParentId, Inactive and GroupId are not
        /// written, and 1972 is used as both TypeId and RoleId.
        /// </summary>
        public string GetDebitNoteMethodScript()
        {
            StringBuilder debitNoteMethodScript = new StringBuilder();
            // The stamp comes from the shared helpers, so its format follows theirs and not the
            // literal patterns used for units.
            string currentDate = GetDateYYYYmmDD();
            string currentTime = GetTimeByTimeFormat();

            // The codes stay strings and are written quoted, so "01" through "04" keep their
            // leading zero in the Code column.
            var debitNoteMethods = new[]
            {
                new { MstId = MstIdsEnum.DbtNotMthdMngrAprvl, Code = "01", Description = "" },
                new { MstId = MstIdsEnum.DbtNotMthdNoNeedMngrAprvl, Code = "02", Description = "" },
                new { MstId = MstIdsEnum.DbtNotMthdProdMngrAprvl, Code = "03", Description = "" },
                new { MstId = MstIdsEnum.DbtNotMthdProdNoNeedMngrAprvl, Code = "04", Description = "" }
            };

            foreach (var method in debitNoteMethods)
            {
                // Has the same existence guard and numeric-id conversion as the unit loop, which
                // keeps the script rerunnable.
                debitNoteMethodScript.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(method.MstId)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(method.MstId)}, '{GetEnumDescription(method.MstId)}', 1972, '{method.Code}', '{method.Description}', 1972, 1, '{currentDate}', '{currentTime}')
            END");
            }

            return debitNoteMethodScript.ToString();
        }

        /// <summary>
        /// Follows the debit-note pattern, with 1973 used as both TypeId and RoleId and no
        /// ParentId.
        /// </summary>
        public string GetImportStatusScript()
        {
            StringBuilder importStatusScript = new StringBuilder();
            string currentDate = GetDateYYYYmmDD();
            string currentTime = GetTimeByTimeFormat();

            // Only codes "3" and "4" are seeded here, for the Updated and NotFound enum entries.
            var importStatuses = new[]
            {
                new { MstId = MstIdsEnum.ImportStatusUpdated, Code = "3", Description = "" },
                new { MstId = MstIdsEnum.ImportStatusNotFound, Code = "4", Description = "" }
            };

            foreach (var status in importStatuses)
            {
                importStatusScript.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(status.MstId)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(status.MstId)}, '{GetEnumDescription(status.MstId)}', 1973, '{status.Code}', '{status.Description}', 1973, 1, '{currentDate}', '{currentTime}')
            END");
            }

            // Returns two guarded blocks, one for each status.
            return importStatusScript.ToString();
        }
    }
}
