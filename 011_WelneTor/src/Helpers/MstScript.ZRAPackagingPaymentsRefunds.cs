/*
 * Builds T-SQL seed scripts as plain text for three lookup lists in dbo.Mst: packaging units,
 * payment methods and refund reasons. Each method reads the current date and time once, walks a
 * fixed array of tuples holding an enum id, a short code and a description, and appends one
 * guarded INSERT block per tuple to a StringBuilder. The finished string is returned for the
 * caller to execute; nothing here touches a database. The methods share no state and may be called
 * in any order, and because each block checks for its MstId first, running a script again adds
 * only the rows that are missing.
 */
using System;
using System.Text;
using CalroVio.Enums;
using TellaDex.Helpers;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        /// <summary>
        /// Returns the script for the packaging-unit list, whose rows carry TypeId 1971. The rows
        /// are identified by their MstId values, not by their codes.
        /// </summary>
        public string GetPackagingUnitScript()
        {
            // Date and time are read once, before the loop, so every row in the returned script
            // carries identical CreatedDate and CreatedTime values, however long building the
            // string takes. The text formats come from the helper methods and are pasted into the
            // SQL as quoted literals.
            var dt = HelperFunctions.CurrentDate.GetDateYYYYmmDD();
            var tm = HelperFunctions.CurrentDate.GetTimeByTimeFormat();
            // Each tuple is (enum value, code, description). The enum's numeric value becomes
            // MstId, its description becomes Name, Item2 becomes Code and Item3 becomes
            // Description. Array order only sets the order of blocks in the script. Two entries
            // may share a description, such as "Bag" for BG and BZ, because rows are told apart by
            // MstId. If two entries shared an enum value, the later block would find the row
            // already present and insert nothing.
            var packagingUnitTuple = new Tuple<MstIdsEnum, string, string>[]
            {
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_AMPOULE, "AM", "Ampoule"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BARREL, "BA", "Barrel"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOTTLECRATE, "BC", "Bottle crate"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BUNDLE, "BE", "Bundle"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BALLOONNONPROTECTED, "BF", "Balloon, non-protected"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BAG, "BG", "Bag"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BUCKET, "BJ", "Bucket"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BASKET, "BK", "Basket"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BALE, "BL", "Bale"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOTTLEPROTECTEDCYLINDRICAL, "BQ", "Bottle, protected cylindrical"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BAR, "BR", "Bar"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOTTLEBULBOUS, "BV", "Bottle, bulbous"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BAGBZ, "BZ", "Bag"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CAN, "CA", "Can"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CHEST, "CH", "Chest"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_COFFIN, "CJ", "Coffin"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_COIL, "CL", "Coil"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_WOODENBOX, "CR", "Wooden Box, Wooden Case"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CASSETTE, "CS", "Cassette"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CARTON, "CT", "Carton"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CONTAINER, "CTN", "Container"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CYLINDER, "CY", "Cylinder"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_DRUM, "DR", "Drum"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_EXTRACOUNTABLEITEM, "GT", "Extra Countable Item"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_HANDBAGGAGE, "HH", "Hand Baggage"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_INGOTS, "IZ", "Ingots"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_JAR, "JR", "Jar"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_JUG, "JU", "Jug"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_JERRYCANCYLINDRICAL, "JY", "Jerry CAN Cylindrical"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CANESTER, "KZ", "Canester"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_LOGSINBUNDLE, "LZ", "Logs, in bundle/bunch/truss"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_NET, "NT", "Net"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_NONEXTERIORPACKAGINGUNIT, "OU", "Non-Exterior Packaging Unit"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PODDON, "PD", "Poddon"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PLATE, "PG", "Plate"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PIPE, "PI", "Pipe"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PILOT, "PO", "Pilot"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_TRAYPACK, "PU", "Traypack"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_REEL, "RL", "Reel"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_ROLL, "RO", "Roll"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_RODSINBUNDLE, "RZ", "Rods, in bundle/bunch/truss"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_SKELETONCASE, "SK", "Skeletoncase"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_TANKCYLINDRICAL, "TY", "Tank, cylindrical"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKGAS, "VG", "Bulk, gas (at 1031 mbar 15°C)"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKLIQUID, "VL", "Bulk, liquid (at normal temperature/pressure)"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKSOLIDLARGEPARTICLES, "VO", "Bulk, solid, large particles (nodules)"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKGASLIQUEFIED, "VQ", "Bulk, gas (liquefied at abnormal temperature/pressure)"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKSOLIDGRANULARPARTICLES, "VR", "Bulk, solid, granular particles (grains)"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_EXTRABULKITEM, "VT", "Extra Bulk Item"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKFINEPARTICLES, "VY", "Bulk, fine particles (powder)"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CIGARETTEMILLS, "ML", "cigarette Mills"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_TAN, "TN", "1TAN REFER TO 20BAGS"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BLACKLUG, "B/L", "Refers to a lug or container that is black in color."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BIN, "BIN", "A container for storing or transporting goods"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOTTLE, "BOTT", "A container typically used for liquids"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOUQUET, "BOUQ", "A collection of flowers or other items bundled together"),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOWL, "BOWL", "A round or oval container used for holding food or other items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BOX, "BOX", "A rectangular container typically used for packaging and storage."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BUDGETBAG, "BUBG", "A bag designed for economical or budget-conscious purposes."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BULKPACK, "BULK", "Packaging designed for large quantities of items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BUNCH, "BUNC", "A grouping or collection of items, often tied together."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_BUND, "BUND", "A group of items bound or packaged together."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_CLEARLID, "CLEA", "A lid or covering that is transparent or see-through."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_EA, "EA", "Indicates individual units or items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_EACH, "EACH", "Similar to EA, denotes individual units or items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_ECONOMYBAG, "ECON", "A bag designed for cost-effective or budget-friendly use."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_ECONOMYPOCKET, "ECPO", "Refers to an economical or budget-friendly pocket for selling items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_GREENLUG, "G/L", "Lugs or containers that are green in color."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_KARR, "KARR", "Specific packaging or container type."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_LABEL, "LABE", "Refers to adhesive labels used for marking or identifying items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_MESH, "MESH", "Packaging material made of interconnected strands or fibers."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_NETTING, "NETL", "Refers to a type of net or netting used in packaging."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PERKG, "P/KG", "Indicates pricing or packaging based on weight in kilograms."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PACK, "PACK", "General term for packaging or packaging units."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PCRT, "PCRT", "Specific type of packaging or container."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PILP, "PILP", "Specific type of packaging or container."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_POC, "POC", "A small container or compartment."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_POCKETSELLING, "POCS", "Refers to a pocket or small container used for selling items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_POLYBAG, "POLY", "Bags made of polyethylene or similar materials."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_POT, "POT", "Containers typically used for planting or holding plants."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PREPACKED, "PREP", "Items or units that are prepackaged or prepared."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PUND, "PUND", "Refers to a tray or container for specific items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_PUNNET, "PUNN", "A specific type of packaging often used for fruits or vegetables."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_SLEEVE, "SLEE", "A covering or protective layer."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_SOCK, "SOCK", "A fabric covering often used for protection or packaging."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_TRAY, "TRAY", "A flat, shallow container used for holding or displaying items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_TRAYSELLING, "TRSE", "Refers to a tray or container specifically designed for selling items."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_TUB, "TUB", "A container typically with a round shape and open top."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_UNWRAPPED, "UNWR", "Indicates items that are not wrapped or packaged."),
                new Tuple<MstIdsEnum, string, string>(MstIdsEnum.PACKAGINGUNIT_WRAPPED, "WRAP", "Indicates items that are wrapped or packaged."),
            };
            // Collects one IF NOT EXISTS block per tuple. The blocks are joined with newlines and
            // are not split into separate batches.
            var sb = new StringBuilder();
            // Iterates the tuples in declaration order. An empty array would produce an empty
            // script.
            foreach (var item in packagingUnitTuple)
            {
                // Verbatim interpolated string, so the leading newline and indentation become part
                // of the SQL, and AppendLine adds a newline after END. Convert.ToInt64 turns the
                // enum into its underlying number, which is used unquoted both in the existence
                // check and as MstId. The check makes the block idempotent. An existing row is
                // left untouched, so editing a code or description here changes only databases
                // where that row is not yet present. For example, the Can tuple yields a block
                // that inserts Code 'CA' and Description 'Can' with TypeId and RoleId 1971 and
                // UserId 1, only when no row has that enum's MstId.
                sb.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(item.Item1)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(item.Item1)}, '{item.Item1.GetEnumDescription()}', 1971, '{item.Item2}', '{item.Item3}', 1971, 1, '{dt}', '{tm}')
            END");
            }
            
            // Returns the concatenated blocks, ready to be run as one script.
            return sb.ToString();
        }

        /// <summary>
        /// Returns the script for the payment-method list, whose rows carry TypeId 1969. Apart from
        /// that TypeId and its entries, its block has the same shape as the packaging-unit one.
        /// </summary>
        public string GetPaymentMethodScript()
        {
            // The builder is created before the timestamps here. The order makes no difference,
            // because all three values are fixed before the first block is appended.
            var sb = new StringBuilder();
            // As in the packaging method, one date and time pair stamps every row this script
            // inserts.
            var dt = HelperFunctions.CurrentDate.GetDateYYYYmmDD();
            var tm = HelperFunctions.CurrentDate.GetTimeByTimeFormat();
 
            // The array is written inline in the foreach. Codes "01" to "08" are strings, so they
            // keep their leading zero when quoted into the SQL. The last entry's description is a
            // single space, so its Description column receives ' ' rather than an empty string.
            foreach (var item in new Tuple<MstIdsEnum, string, string>[]
                     {
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_CASH, "01", "CASH"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_CREDIT, "02", "CREDIT"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_CASHCREDIT, "03", "CASH/CREDIT"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_BANKCHECKPAYMENT, "04", "BANK CHECK PAYMENT"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_CREDITCARD, "05", "PAYMENT USING CARD"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_MOBILEMONEY, "06", "ANY TRANSACTION USING MOBILE MONEY SYSTEM"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_OTHERS, "07", "OTHER MEANS OF PAYMENT"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.METHODOFPAYMENT_RESERVED, "08", " "),
                     })
            {
                // Same guarded INSERT as the packaging block, with the same column list. TypeId
                // and RoleId are both 1969 and UserId is 1. The MstId check is the only guard, so
                // a row whose id already exists keeps whatever code and description it was first
                // given.
                sb.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(item.Item1)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(item.Item1)}, '{item.Item1.GetEnumDescription()}', 1969, '{item.Item2}', '{item.Item3}', 1969, 1, '{dt}', '{tm}')
            END");
            }

            // Returns the eight payment-method blocks as one string.
            return sb.ToString();
        } 

        /// <summary>
        /// Returns the script for the refund-reason list, whose rows carry TypeId 1116. Unlike the
        /// other two methods, each row also gets a ParentId, plus explicit Inactive and GroupId
        /// values.
        /// </summary>
        public string GetRefundReasonScript()
        {
            // The builder holds one block per refund reason.
            var sb = new StringBuilder();
            // A single date and time pair, read before the loop, stamps every refund-reason row.
            var dt = HelperFunctions.CurrentDate.GetDateYYYYmmDD();
            var tm = HelperFunctions.CurrentDate.GetTimeByTimeFormat();
 
            // Thirteen reasons with zero-padded codes "01" to "13". They are passed as strings so
            // that the code text, not a number, is stored in Code. The descriptions are inserted
            // exactly as written here, including their mixed capitalisation.
            foreach (var item in new Tuple<MstIdsEnum, string, string>[]
                     {
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_MISSINGQUANTITY, "01", "Missing Quantity"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_MISSINGITEM, "02", "Missing Item"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_DAMAGED, "03", "Damaged"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WASTED, "04", "Wasted"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_RAWMATERIALSHORTAGE, "05", "Raw Material Shortage"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_REFUND, "06", "Refund"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WRONGCUSTOMERTPIN, "07", "Wrong Customer TPIN"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WRONGCUSTOMERNAME, "08", "Wrong Customer name"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WRONGAMOUNTPRICE, "09", "Wrong Amount/price"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WRONGQUANTITY, "10", "Wrong Quantity"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WRONGITEM, "11", "Wrong Item(s)"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_WRONGTAXTYPE, "12", "Wrong tax type"),
                         new Tuple<MstIdsEnum, string, string>(MstIdsEnum.REFUND_REASON_OTHERREASON, "13", "Other Reason")
                     })
            {
                // This block has a wider column list than the other two methods. ParentId is the
                // numeric value of MstIdsEnum.REFUND_REASON, written unquoted, and it links every
                // reason to that one parent id. This block inserts only the child rows, not a row
                // for the parent. Inactive and GroupId are set to 0, and TypeId and RoleId to
                // 1116. As elsewhere, the existence check is on the child's own MstId only. A row
                // already present keeps its old ParentId, code and description.
                sb.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(item.Item1)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(item.Item1)}, '{item.Item1.GetEnumDescription()}', 1116, {Convert.ToInt64(MstIdsEnum.REFUND_REASON)}, '{item.Item2}', '{item.Item3}', 0, 0, 1116, 1, '{dt}', '{tm}')
            END");
            }

            // Returns the thirteen refund-reason blocks joined into one script, each block ending
            // with a newline.
            return sb.ToString();
        }
    }

}
