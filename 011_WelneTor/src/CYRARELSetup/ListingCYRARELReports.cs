/*
 * Builds one XML document of seventeen report definitions and returns it as a single string. Each
 * definition sets a menu entry, a query source, the filter options shown to the user and a nested
 * column layout. The only input, a flag, decides where nine hidden product attribute entries
 * (Brand through PartNo) are nested in six of these reports. With the flag set they go under the
 * Product column's sub-properties; without it they go under the Barcodes column (or
 * DetailedBarcodes). The other eleven reports list such attributes as plain columns and do not
 * change with the flag. No state is kept between calls.
 */
using System;

namespace WelneTor.CYRARELSetup
{
    /// <summary>
    /// Declares no fields, so every instance is interchangeable and the generator can be called on
    /// any instance, in any order and any number of times. Each call builds its result from local
    /// variables only.
    /// </summary>
    public class ListingCYRARELReports
    {
        // here start CYRAREL reports
        public string GetInventoryXMLFile(bool enableProductWiseMasterAttributes)
        {
            // Holds the attribute fragment that is spliced after the static entries of the
            // Barcodes (or DetailedBarcodes) sub-property list. It starts empty so that it adds
            // nothing when the flag routes the attributes to the Product column instead. Exactly
            // one of this and the next variable ends up non-empty, so the nine attributes appear
            // once per affected report, never twice and never zero times.
            string statiProductAttributes = String.Empty;
            // Holds the attribute fragment that is spliced right after the BarCodeType entry
            // inside the Product column's sub-property list. Like the previous variable it
            // defaults to empty, so concatenating it into the template is harmless when it is not
            // chosen. Both defaults matter because the template below references both variables
            // unconditionally in each of the six affected reports.
            string dynamicProductAttributes = String.Empty;

            // Selects the placement of the attributes. For true, the nine entries become
            // sub-properties of ProductId in the Opening Stock, Shortages, Excess, Stock
            // Transfers, Stock Transfer To Branch and Opening Stock With Barcode reports. For
            // false, they become sub-properties of Barcodes in the first five and of
            // DetailedBarcodes in the last. Only placement differs: both branches assign
            // byte-for-byte identical fragment text, so column names, captions, widths and hidden
            // state stay the same either way.
            if (enableProductWiseMasterAttributes)
            {
                // Re-states the empty default so that this branch leaves the Barcodes slot with no
                // attribute entries. In the Opening Stock report that Barcodes sub-property list
                // then holds only tab characters. In the Shortages, Excess and transfer reports it
                // still holds the PCost and RSP entries that follow the slot.
                statiProductAttributes = String.Empty;
                // Nine self-closing ReportMstPropData elements with no surrounding element, so
                // they can be dropped between sibling entries without unbalancing the XML. Any
                // edit must keep them self-closing, or every report that splices them breaks. They
                // carry fixed Positions 51–59 and Hide="1" whatever report they land in. In the
                // Opening Stock report these positions sit between Barcodes (50) and Narration
                // (60). In the others they are reused as is next to that report's own numbering.
                // The fragment has no leading whitespace; indentation comes from the literal
                // before each splice point.
                dynamicProductAttributes = "<ReportMstPropData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"51\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"52\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"53\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"54\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"55\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"56\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"StyleNo\" Caption=\"StyleNo\" DataType=\"String\" TypeId=\"0\" Position=\"57\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"DesignNo\" Caption=\"DesignNo\" DataType=\"String\" TypeId=\"0\" Position=\"58\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"PartNo\" Caption=\"PartNo\" DataType=\"String\" TypeId=\"0\" Position=\"59\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />";
            }
            else
            {
                // Clears the Product slot so the BarCodeType entry is the last sub-property of
                // ProductId in the affected reports. Because the splice sits directly before the
                // closing ReportMstProp tag, an empty value leaves that list well formed.
                dynamicProductAttributes = String.Empty;
				// Same nine elements, Positions 51–59 and attributes as the dynamic fragment; keep
				// the two literals identical when editing, or the two flag settings will produce
				// different columns rather than the same columns in different places. In the
				// Opening Stock With Barcode report this text follows the Barcode entry under
				// DetailedBarcodes. Elsewhere it opens the Barcodes sub-property list, ahead of
				// PCost and RSP where those exist. When this branch runs, the Product lists keep
				// only their six fixed entries, ParentId through BarCodeType.
				statiProductAttributes = "<ReportMstPropData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"51\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"52\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"53\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"54\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"55\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"56\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"StyleNo\" Caption=\"StyleNo\" DataType=\"String\" TypeId=\"0\" Position=\"57\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"DesignNo\" Caption=\"DesignNo\" DataType=\"String\" TypeId=\"0\" Position=\"58\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
						"<ReportMstPropData ColumnName = \"PartNo\" Caption=\"PartNo\" DataType=\"String\" TypeId=\"0\" Position=\"59\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />";
            }

            // Assembles the whole document at run time, because the two fragment variables are
            // concatenated in at twelve points: six for the Product slot and six for the Barcodes
            // slot. The root Report element holds one ReportData per report with menu id,
            // sub-module, position, version and hidden flag as attributes. Query either uses
            // UseSP="0" with UseSQ="1" and an empty query, or UseSP="1" with a named stored
            // procedure. ReportOptions is either a single element with DateRange, Branch and Party
            // attributes or a list of ReportOptionsData fields. Columns nest twice as
            // ReportColumns. The tabs, and the XML comment in the Opening Stock With Barcode
            // report, are part of the returned text.
            string inventoryStatementReportXMLFiles = "<Report>" +
"	<ReportData MenuItemId =\"14133\" MenuItemName=\"CYRAREL Opening Stock Report\" SubModule=\"490\" Position=\"1\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"8241\" IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"0\" SPName=\"\" UseSQ=\"1\"/>" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions DateRange = \"1\" FinancialYear=\"0\" Branch=\"0\" Party=\"0\" />" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AccountId\" Caption=\"Party\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Party Group\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Party Code\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Party Desc\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"GST\" Caption=\"Party GSTN\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Address1\" Caption=\"Party Address\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Address2\" Caption=\"Party Address2\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"City\" Caption=\"Party City\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"120\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"State\" Caption=\"Party State\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"ContactPerson\" Caption=\"Contact Person\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"MobileNo\" Caption=\"Party Mobile\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"120\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Email\" Caption=\"Party Email\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"25\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"26\" Width=\"300\" Hide=\"0\" PivotType=\"2\">" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"HSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BaseUnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BarCodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
                        "						"+dynamicProductAttributes+
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDiscRate\" Caption=\"Addl DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"38\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDisc\" Caption=\"Addl Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"GMD\" Caption=\"GMD\" DataType=\"Amount\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AV\" Caption=\"AV\" DataType=\"Amount\" TypeId=\"0\" Position=\"42\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CGSTRate\" Caption=\"CGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"43\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CGST\" Caption=\"CGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"44\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SGSTRate\" Caption=\"SGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"45\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SGST\" Caption=\"SGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"46\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IGSTRate\" Caption=\"IGSTRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"47\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IGST\" Caption=\"IGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"48\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Net\" Caption=\"Net\" DataType=\"Amount\" TypeId=\"0\" Position=\"49\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"50\" Width=\"100\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						"+ statiProductAttributes+"" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"60\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"61\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"62\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"63\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14125\" MenuItemName=\"CYRAREL Shortages Report\" SubModule=\"490\" Position=\"2\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"8243\" IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"0\" SPName=\"\" UseSQ=\"1\"/>" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions DateRange = \"1\" FinancialYear=\"0\" Branch=\"0\" Party=\"0\" />" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"300\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"HSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BaseUnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BarCodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />"+
                    dynamicProductAttributes+
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\">" +
"					<ReportMstProp>" +
"						"+ statiProductAttributes +"" +
"						<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"42\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"43\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"44\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14378\" MenuItemName=\"CYRAREL Excess Report\" SubModule=\"490\" Position=\"3\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"8244\" IsHidden=\"0\" Version=\"3\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"0\" SPName=\"\" UseSQ=\"1\"/>" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions DateRange = \"1\" FinancialYear=\"0\" Branch=\"0\" Party=\"0\" />" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"300\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"HSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BaseUnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BarCodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +"						"+dynamicProductAttributes+
"					</ReportMstProp>" +
"				</ReportColumnsData>				" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						" + statiProductAttributes+"" +
"						<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"38\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"42\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14184\" MenuItemName=\"CYRAREL Stock Transfers Report\" SubModule=\"490\" Position=\"4\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"8246\" IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"0\" SPName=\"\" UseSQ=\"1\"/>" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions DateRange = \"1\" FinancialYear=\"0\" Branch=\"0\" Party=\"0\" />" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ToBinId\" Caption=\"To Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"BranchId\" Caption=\"To Branch\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"LocationId\" Caption=\"To Location\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"RefBill No\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"RefBill Date\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"300\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"HSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BaseUnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BarCodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />"+dynamicProductAttributes+
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRPAmount\" Caption=\"MRP Amount\" DataType=\"Amount\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDiscRate\" Caption=\"Addl DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDisc\" Caption=\"Addl Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"GMD\" Caption=\"GMD\" DataType=\"Amount\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AV\" Caption=\"AV\" DataType=\"Amount\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CGSTRate\" Caption=\"CGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CGST\" Caption=\"CGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"38\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SGSTRate\" Caption=\"SGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SGST\" Caption=\"SGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IGSTRate\" Caption=\"IGSTRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IGST\" Caption=\"IGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"42\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Net\" Caption=\"Net\" DataType=\"Amount\" TypeId=\"0\" Position=\"43\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"45\" Width=\"100\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>					" +
"						"+statiProductAttributes+""+
"						<ReportMstPropData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"55\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"56\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"57\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"58\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"59\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"60\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14126\" MenuItemName=\"CYRAREL Stock Transfer To Branch Report\" SubModule=\"490\" Position=\"5\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"8251\" IsHidden=\"0\" Version=\"3\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"0\" SPName=\"\" UseSQ=\"1\"/>" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions DateRange = \"1\" FinancialYear=\"0\" Branch=\"0\" Party=\"0\" />" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ToBranchId\" Caption=\"ToBranch\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ContraAccId\" Caption=\"Sales A/c\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"200\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"300\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"HSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BaseUnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BarCodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +                        "						"+dynamicProductAttributes+
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDiscRate\" Caption=\"Addl DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDisc\" Caption=\"Addl Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"GMD\" Caption=\"GMD\" DataType=\"Amount\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AV\" Caption=\"AV\" DataType=\"Amount\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SGSTRate\" Caption=\"SGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SGST\" Caption=\"SGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CGSTRate\" Caption=\"CGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CGST\" Caption=\"CGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IGSTRate\" Caption=\"IGSTRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IGST\" Caption=\"IGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"38\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Net\" Caption=\"Net\" DataType=\"Amount\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						"+statiProductAttributes+""+
"						<ReportMstPropData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"50\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"51\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"52\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"53\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14127\" MenuItemName=\"CYRAREL Stock Received From Branch\" SubModule=\"490\" Position=\"6\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\" IsHidden=\"0\" Version=\"3\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELStockReceivedFromBranchReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"120\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TransferDate\" Caption=\"Transfered Date\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TransferedVNo\" Caption=\"Transfered VNo\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchTransfered\" Caption=\"Branch Transfered\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductCode\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductDescription\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"25\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDiscRate\" Caption=\"Addl DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDisc\" Caption=\"Addl Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"GMD\" Caption=\"GMD\" DataType=\"Amount\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Net\" Caption=\"Net\" DataType=\"Amount\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BarcodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"37\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"38\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"42\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"43\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"44\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StyleNo\" Caption=\"StyleNo\" DataType=\"String\" TypeId=\"0\" Position=\"45\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DesignNo\" Caption=\"DesignNo\" DataType=\"String\" TypeId=\"0\" Position=\"46\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PartNo\" Caption=\"PartNo\" DataType=\"String\" TypeId=\"0\" Position=\"47\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"48\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"49\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"50\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"51\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14552\" MenuItemName=\"CYRAREL Stock Audit Report\" SubModule=\"490\" Position=\"8\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\" IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELStockAuditReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"120\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductCode\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductDesc\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SystemQty\" Caption=\"System Qty\" DataType=\"Amount\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PhysicalQty\" Caption=\"Physical Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiffQty\" Caption=\"Diff Qty\" DataType=\"Amount\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiffAdd\" Caption=\"Diff Add\" DataType=\"Amount\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiffLess\" Caption=\"Diff Less\" DataType=\"Amount\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StyleNo\" Caption=\"StyleNo\" DataType=\"String\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DesignNo\" Caption=\"DesignNo\" DataType=\"String\" TypeId=\"0\" Position=\"38\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PartNo\" Caption=\"PartNo\" DataType=\"String\" TypeId=\"0\" Position=\"39\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"42\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"43\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14134\" MenuItemName=\"CYRAREL Opening Stock With Barcode Report\" SubModule=\"490\" Position=\"10\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"8241\"  IsHidden=\"1\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"0\" SPName=\"\" UseSQ=\"1\"/>" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions DateRange = \"1\" FinancialYear=\"0\" Branch=\"0\" Party=\"0\">" +
"				<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"BCPrint\" Caption=\"BC Print\" DataType=\"Button\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"6\" Width=\"100\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AccountId\" Caption=\"Party\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Party Group\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Party Code\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Party Desc\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"GST\" Caption=\"Party GSTN\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Address1\" Caption=\"Party Address\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Address2\" Caption=\"Party Address2\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"City\" Caption=\"Party City\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"120\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"State\" Caption=\"Party State\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"ContactPerson\" Caption=\"Contact Person\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"MobileNo\" Caption=\"Party Mobile\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"120\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Email\" Caption=\"Party Email\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>				" +
"				<ReportColumnsData ColumnName = \"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"300\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"ParentId\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Code\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"Description\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"HSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BaseUnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportMstPropData ColumnName = \"BarCodeType\" Caption=\"Barcode Type\" DataType=\"String\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						"+dynamicProductAttributes+
"					</ReportMstProp>" +
"				</ReportColumnsData>				" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDiscRate\" Caption=\"Addl DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AddlDisc\" Caption=\"Addl Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RateConversion\" Caption=\"Rate Conversion\" DataType=\"String\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />				" +
"				<ReportColumnsData ColumnName = \"GMD\" Caption=\"GMD\" DataType=\"Amount\" TypeId=\"0\" Position=\"43\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Net\" Caption=\"Net\" DataType=\"Amount\" TypeId=\"0\" Position=\"45\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"57\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DetailedBarcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"58\" Width=\"10\" Hide=\"0\" PivotType=\"2\" >" +
"					<ReportMstProp>" +
"						<ReportMstPropData ColumnName = \"Barcode\" Caption=\"Barcode\" DataType=\"String\" TypeId=\"0\" Position=\"51\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						"+statiProductAttributes+""+
"						<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"40\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportColumnsData ColumnName = \"RSPDiscRate\" Caption=\"RSP DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportColumnsData ColumnName = \"RSPDisc\" Caption=\"RSP Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"						<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty To Print\" DataType=\"Qty\" TypeId=\"0\" Position=\"41\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"					</ReportMstProp>" +
"				</ReportColumnsData>				" +
"				<!--<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty To Print\" DataType=\"Qty\" TypeId=\"0\" Position=\"58\" Width=\"100\" IsReadOnly=\"0\" Hide=\"0\" PivotType=\"2\" />-->" +
"				<ReportColumnsData ColumnName = \"BCPrint\" Caption=\"BC Print\" DataType=\"Button\" TypeId=\"0\" Position=\"59\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>	" +
"	<ReportData MenuItemId = \"14135\" MenuItemName=\"CYRAREL Pending Stock Transfer To Branch Report\" SubModule=\"490\" Position=\"11\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"3\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELPendingStockTransferToBranchReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"Date\" Caption=\"As At Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ToBranch\" Caption=\"ToBranch\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PriceListId\" Caption=\"PriceList\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductCode\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductDescription\" Caption=\"Product Desc\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RaisedQty\" Caption=\"Raised Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PendingQty\" Caption=\"Pending Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14129\" MenuItemName=\"CYRAREL Stock Ledger Report\" SubModule=\"493\" Position=\"1\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELStockLedgerReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"Combo\" TypeId=\"1101\" MultiSelection=\"1\" OrderBy=\"\" Position=\"3\" Width=\"180\" />" +
"				<ReportOptionsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"Combo\" TypeId=\"1119\" MultiSelection=\"0\" OrderBy=\"\" Position=\"4\" Width=\"200\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Party\" Caption=\"Party\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BarcodeId\" Caption=\"BarcodeId\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StyleNo\" Caption=\"StyleNo\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DesignNo\" Caption=\"Design No\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PartNo\" Caption=\"PartNo\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"Received Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ReceivedValue\" Caption=\"Received Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputQty\" Caption=\"Issued Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IssuedValue\" Caption=\"Issued Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BalanceQty\" Caption=\"Balance Qty\" DataType=\"Decimal\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>	" +
"	<ReportData MenuItemId = \"14350\" MenuItemName=\"CYRAREL Stock In Out Report\" SubModule=\"493\" Position=\"2\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELStockInOutReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"100\" CustomReportOpt=\"0\" />" +
"				<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"100\" CustomReportOpt=\"0\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Branch\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Location\" Caption=\"\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Bin\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Product\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Code\" Caption=\"Code\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Description\" Caption=\"Description\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"HSN\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductAlias\" Caption=\"Alias\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductBrand\" Caption=\"Product Brand\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductCategory\" Caption=\"Product Category\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductSubCategory\" Caption=\"Product Sub Category\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductType\" Caption=\"Product Type\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductSubType\" Caption=\"Product Sub Type\" DataType=\"String\" TypeId=\"0\" Position=\"24\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductStyle\" Caption=\"Product Style\" DataType=\"String\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductVariant\" Caption=\"Product Variant\" DataType=\"String\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OpeningQty\" Caption=\"Opening Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OpeningValue\" Caption=\"Opening Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"Input Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputValue\" Caption=\"Input Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputQty\" Caption=\"Output Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputValue\" Caption=\"Output Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"IssuedValue\" Caption=\"Issued Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TransferInQty\" Caption=\"Transfer In Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TransferInValue\" Caption=\"Transfer In Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ClosingQty\" Caption=\"Closing Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ClosingValue\" Caption=\"Closing Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>	" +
"	<ReportData MenuItemId = \"14132\" MenuItemName=\"CYRAREL Current Stock Balances\" SubModule=\"493\" Position=\"3\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELCurrentStockBalancesReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"Combo\" TypeId=\"1101\" MultiSelection=\"1\" OrderBy=\"\" Position=\"3\" Width=\"180\" />" +
"				<ReportOptionsData ColumnName = \"BCPrint\" Caption=\"BC Print\" DataType=\"Button\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"33\" Width=\"150\" CustomReportOpt=\"0\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductCode\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductDescription\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcode\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StyleNo\" Caption=\"StyleNo\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DesignNo\" Caption=\"DesignNo\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PartNo\" Caption=\"PartNo\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BalQty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PRate\" Caption=\"Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Pcost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PCostValue\" Caption=\"PCost Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRPValue\" Caption=\"MRP Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Rate\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSPDiscRate\" Caption=\"RSP Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSPDisc\" Caption=\"RSP Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSPValue\" Caption=\"RSP Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"NetRSP\" Caption=\"Net RSP\" DataType=\"Amount\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"NetRSPValue\" Caption=\"Net RSP Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"WSP\" Caption=\"WSP\" DataType=\"Amount\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RateConversion\" Caption=\"Rate Conversion\" DataType=\"String\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Qty\" Caption=\"Qty To Print\" DataType=\"Qty\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"0\" IsReadOnly=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BCPrint\" Caption=\"BC Print\" DataType=\"Button\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>	" +
"	<ReportData MenuItemId = \"14131\" MenuItemName=\"CYRAREL Barcode Wise Stock In-Out Report\" SubModule=\"493\" Position=\"5\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELBarcodeWiseStockInOutReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"0\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"0\" Width=\"120\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Branch\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcodes\" Caption=\"Barcode\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Product\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StyleNo\" Caption=\"Style No\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PartNo\" Caption=\"Part No\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"HAge1\" Caption=\"No Of Days\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OpeningQty\" Caption=\"Opening Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PRate\" Caption=\"Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Amount\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSPDiscRate\" Caption=\"RSP DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />				" +
"				<ReportColumnsData ColumnName = \"OpeInputQty\" Caption=\"OpeInput Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OpeningValue\" Caption=\"Opening Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"Input Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputValue\" Caption=\"Input Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TransferInQty\" Caption=\"TransferIn Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TransferInValue\" Caption=\"TransferIn Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputQty\" Caption=\"Output Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputValue\" Caption=\"Output Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ClosingQty\" Caption=\"Closing Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ClosingValue\" Caption=\"Closing Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>	" +
"	<ReportData MenuItemId = \"14130\" MenuItemName=\"CYRAREL Barcode History Report\" SubModule=\"493\" Position=\"6\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELBarcodeHistoryReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"Barcode\" Caption=\"Barcode\" DataType=\"String\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"250\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Currency\" Caption=\"Currency\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ExchangeRate\" Caption=\"Exchange Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"AccountId\" Caption=\"Party\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillNo\" Caption=\"RefBill No\" DataType=\"String\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RefBillDate\" Caption=\"RefBill Date\" DataType=\"String\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"12\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductCode\" Caption=\"Code\" DataType=\"String\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductDescription\" Caption=\"Description\" DataType=\"String\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"17\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcode\" Caption=\"Barcode\" DataType=\"String\" TypeId=\"0\" Position=\"18\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BrandId\" Caption=\"Brand\" DataType=\"String\" TypeId=\"0\" Position=\"19\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CategoryId\" Caption=\"Category\" DataType=\"String\" TypeId=\"0\" Position=\"20\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SubCategoryId\" Caption=\"SubCategory\" DataType=\"String\" TypeId=\"0\" Position=\"21\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"TypeId\" Caption=\"Type\" DataType=\"String\" TypeId=\"0\" Position=\"22\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ColourId\" Caption=\"Colour\" DataType=\"String\" TypeId=\"0\" Position=\"23\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SizeId\" Caption=\"Size\" DataType=\"String\" TypeId=\"0\" Position=\"24\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StyleNo\" Caption=\"Style No\" DataType=\"String\" TypeId=\"0\" Position=\"25\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"DesignNo\" Caption=\"Design No\" DataType=\"String\" TypeId=\"0\" Position=\"26\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PartNo\" Caption=\"Part No\" DataType=\"String\" TypeId=\"0\" Position=\"27\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"Input Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"28\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputQty\" Caption=\"Output Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"29\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Rate\" Caption=\"Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"MRP\" Caption=\"MRP\" DataType=\"Rate\" TypeId=\"0\" Position=\"31\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"PCost\" Caption=\"PCost\" DataType=\"Amount\" TypeId=\"0\" Position=\"32\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSP\" Caption=\"RSP\" DataType=\"Amount\" TypeId=\"0\" Position=\"33\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"RSPDiscRate\" Caption=\"RSP Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"30\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"NetRSP\" Caption=\"Net RSP\" DataType=\"Amount\" TypeId=\"0\" Position=\"34\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UserName\" Caption=\"UserName\" DataType=\"String\" TypeId=\"0\" Position=\"35\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedDate\" Caption=\"CreatedDate\" DataType=\"String\" TypeId=\"0\" Position=\"36\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"CreatedTime\" Caption=\"CreatedTime\" DataType=\"String\" TypeId=\"0\" Position=\"37\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"    <ReportData MenuItemId = \"14136\" MenuItemName=\"CYRAREL Stock Ageing Report\" SubModule=\"494\" Position=\"29\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\"  IsHidden=\"0\" Version=\"3\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRARELStockAgeingReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"Date\" Caption=\"As At Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />" +
"				<ReportOptionsData ColumnName = \"Age1\" Caption=\"Age1\" DataType=\"Int\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"100\" />" +
"				<ReportOptionsData ColumnName = \"Age2\" Caption=\"Age2\" DataType=\"Int\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"3\" Width=\"100\" />" +
"				<ReportOptionsData ColumnName = \"Age3\" Caption=\"Age3\" DataType=\"Int\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"4\" Width=\"100\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Description\" Caption=\"Description\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Code\" Caption=\"Code\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BinId\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"InputQty\" DataType=\"Qty\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"OutputQty\" Caption=\"OutputQty\" DataType=\"Qty\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BalanceQty\" Caption=\"BalanceQty\" DataType=\"Qty\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BalanceValue\" Caption=\"BalanceValue\" DataType=\"Amount\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Age1\" Caption=\"Age1\" DataType=\"Qty\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Age2\" Caption=\"Age2\" DataType=\"Qty\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Age3\" Caption=\"Age3\" DataType=\"Qty\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Age4\" Caption=\"Age4\" DataType=\"Qty\" TypeId=\"0\" Position=\"16\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14655\" MenuItemName=\"CYRAREL Stock Valuation Wt Avg Report\" SubModule=\"493\" Position=\"20\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\" IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRAREL_StockValuationWtAvgReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"AsAtDate\" Caption=\"As At Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"100\" CustomReportOpt=\"0\" />" +
"				<ReportOptionsData ColumnName = \"Branch\" Caption=\"Branch\" DataType=\"Combo\" TypeId=\"1101\" MultiSelection=\"1\" OrderBy=\"\" Position=\"2\" Width=\"300\" CustomReportOpt=\"0\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Product\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcode\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Branch\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Location\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"StorageBin\" Caption=\"Storage Bin\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Code\" Caption=\"\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Description\" Caption=\"Description\" DataType=\"String\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"Received Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BalanceQty\" Caption=\"Balance Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UnitCost\" Caption=\"Unit Cost\" DataType=\"Rate\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UnitCostInCC\" Caption=\"Unit Cost In CC\" DataType=\"Rate\" TypeId=\"0\" Position=\"13\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Value\" Caption=\"Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"14\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ValueInCC\" Caption=\"Value In CC\" DataType=\"Amount\" TypeId=\"0\" Position=\"15\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>" +
"	<ReportData MenuItemId = \"14656\" MenuItemName=\"CYRAREL Stock Valuation Wt Avg With PriceList Report\" SubModule=\"493\" Position=\"21\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\" IsHidden=\"0\" Version=\"1\">" +
"		<Query>" +
"			<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_CYRAREL_StockValuationWtAvgWithPriceListReport\" />" +
"		</Query>" +
"		<ReportOptions>" +
"			<ReportOptions>" +
"				<ReportOptionsData ColumnName = \"AsAtDate\" Caption=\"As At Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"100\" CustomReportOpt=\"0\" />" +
"				<ReportOptionsData ColumnName = \"Branch\" Caption=\"Branch\" DataType=\"Combo\" TypeId=\"1101\" MultiSelection=\"1\" OrderBy=\"\" Position=\"2\" Width=\"250\" CustomReportOpt=\"0\" />" +
"				<ReportOptionsData ColumnName = \"PriceListId\" Caption=\"Price List\" DataType=\"Combo\" TypeId=\"1104\" MultiSelection=\"0\" OrderBy=\"\" Position=\"3\" Width=\"180\" />" +
"			</ReportOptions>" +
"		</ReportOptions>" +
"		<ReportColumns>" +
"			<ReportColumns>" +
"				<ReportColumnsData ColumnName = \"Product\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"1\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Barcode\" Caption=\"Barcodes\" DataType=\"String\" TypeId=\"0\" Position=\"2\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"3\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Code\" Caption=\"\" DataType=\"String\" TypeId=\"0\" Position=\"4\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"5\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Description\" Caption=\"Description\" DataType=\"String\" TypeId=\"0\" Position=\"6\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ProductAlias\" Caption=\"Product Alias\" DataType=\"String\" TypeId=\"0\" Position=\"7\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BaseUnit\" Caption=\"\" DataType=\"String\" TypeId=\"0\" Position=\"8\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"InputQty\" Caption=\"Received Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"9\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"BalanceQty\" Caption=\"Balance Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"10\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UnitCost\" Caption=\"Unit Cost\" DataType=\"Rate\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"UnitCostInCC\" Caption=\"Unit Cost InCC\" DataType=\"Rate\" TypeId=\"0\" Position=\"11\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"Value\" Caption=\"Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"ValueInCC\" Caption=\"Value In CC\" DataType=\"Amount\" TypeId=\"0\" Position=\"12\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SalesRate\" Caption=\"Sales Rate\" DataType=\"Amount\" TypeId=\"0\" Position=\"13\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"				<ReportColumnsData ColumnName = \"SalesValue\" Caption=\"Sales Value\" DataType=\"Amount\" TypeId=\"0\" Position=\"14\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />" +
"			</ReportColumns>" +
"		</ReportColumns>" +
"	</ReportData>	" +
"</Report>";
            // Returns the freshly built string; each call rebuilds it in full and nothing is
            // cached. The text is a single line with tab indentation and no XML declaration.
            // Seventeen ReportData elements appear in a fixed order, and their Position and
            // SubModule attributes, not this order, carry the menu placement values. Callers that
            // need it more than once for the same flag get an identical string each time, since
            // the only variable input is the flag.
            return inventoryStatementReportXMLFiles;
            }
        }
}
