/*
 * Builds T-SQL text for the database value changes of releases 2239, 2241, 2242 and 2243, as one
 * part of the partial class TableValuesUpdationScriptProcess. Each private method takes the script
 * text built so far and writes it first into a fresh StringBuilder. It then appends its own
 * INSERT, UPDATE and DELETE statements one line at a time and returns the combined string, so one
 * method's result can be handed to the next and the text only grows. No SQL is run or checked
 * here, so key clashes or bad column names show up only when the caller executes the text. The
 * methods share no fields, but their statements depend on each other's data: the 2241 step retypes
 * metadata rows that the 2239 step inserts, and the 2242 step fills the UPI columns that 2239
 * registers.
 */
using CalroVio;
using CalroVio.Enums;
using WelneTor;
using ReleaseUpdateLib.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableValuesUpdationScriptProcess
    {
        #region Methods

        /// <summary>
        /// Appends the 2243 release statements: a new tool master with its hidden menu entry,
        /// external-view settings for five menu items, and field metadata for nine master types. No
        /// insert checks for existing rows, so running the returned text twice inserts every row
        /// again unless a table constraint rejects it.
        /// </summary>
        private string Get2243VersionTableValuesUpdationScript(string script)
        {
            // A new builder is created on each call, so nothing from an earlier call carries over;
            // the only earlier text is the script argument.
            StringBuilder objStr = new StringBuilder();
            // The incoming script goes first so its statements run before this release's.
            // StringBuilder.AppendLine with a null string writes just a line break, so a null
            // script gives text that starts with an empty line.
            objStr.AppendLine(script);
            // MasterId 100047 follows 100042 to 100046, which the 2241 step uses, and TypeId 1166
            // is the master type that the menu row below reaches through MasterId.
            objStr.AppendLine(@"Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values(100047,'Customer Category',1166)");
            // The menu id mirrors the master id: 6000000 plus the last digits of 100047 gives
            // 6000047, the same pattern the 2241 step uses (100042 to 6000042). The entry is
            // hidden (IsHidden 1) and has an empty Caption.
            objStr.AppendLine(@"Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values(6000047,100047,'',101,10,1)");
            // One INSERT with five value rows gives menu items 8009, 8008, 8004, 8005 and 8018 the
            // same external-view row on tab 3 with address B1. Query is left empty and the stored
            // procedure name is filled instead. Menu items 8004, 8005, 8008 and 8009 also receive
            // SubLedgerId rows in the 2241 step.
            objStr.AppendLine(@"Insert into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName,ComponentName) values
(8009,3,'B1','','FSP_Fin_BABodyValuesFillingAtEXtView','Fin ExtView Component'),
(8008,3,'B1','','FSP_Fin_BABodyValuesFillingAtEXtView','Fin ExtView Component'),
(8004,3,'B1','','FSP_Fin_BABodyValuesFillingAtEXtView','Fin ExtView Component'),
(8005,3,'B1','','FSP_Fin_BABodyValuesFillingAtEXtView','Fin ExtView Component'),
(8018,3,'B1','','FSP_Fin_BABodyValuesFillingAtEXtView','Fin ExtView Component')");

            #region  Masters MetaData for AddOn Fields

            // This single verbatim string holds 93 separate INSERT statements, one per line. The
            // line breaks inside the string are what separate them, so two statements must not be
            // joined on one line. TypeIds 1941, 1943, 1944, 1952 and 1955 get only Name, ParentId,
            // Code and Description at positions 1 to 4, while 1940, 1942, 1951 and 1958 add fields
            // from other tables. ColumnName is not unique within type 1940: EffectiveFrom appears
            // for both MstRates and MstTaxes, so a row is told apart only together with TableName.
            objStr.AppendLine(@"Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'HSN','HSN / SAC','MstAccountGeneral','HSN','MstString',5)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'ChassisId','Chassis Prefix','Auto_MstVehicleModelsChassisData','ChassisId','MstString',6)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'PriceListId','Price List','MstPreferences','PriceListId','MstString',7)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'Unladenweight','Unladen Weight','MstVehicleInfo','SubName','Int',8)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'BodyType','Body Type','MstVehicleInfo','LocationOfRTA','String',9)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'FrontA','Front A','MstVehicleInfo','VehicleKey','String',10)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'RearA','Rear A','MstVehicleInfo','Hypothecation','String',11)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'OtherAxle','Other Axle','MstVehicleInfo','CubicCapacity','String',12)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'TandemAxle','Tandem Axle','MstVehicleInfo','FuelUsed','String',13)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'EffectiveFrom','Effective From','MstRates','EffectiveFrom','Date',15)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'BPriceListId','Price List','MstRates','PriceListId','MstString',16)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'Rate','Rate','MstRates','Rate','Rate',17)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'DiscRate','Discount Rate','MstRates','DiscRate','Rate',18)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'EffectiveFrom','Effective From','MstTaxes','EffectiveFrom','Date',20)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'TaxClassId','Tax Class','MstTaxes','TaxClassId','MstString',21)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'TaxRateId','Tax Rates','MstTaxes','TaxRateId','MstString',22)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'ColorId','Color','MstVehicleModelColor','ColorId','MstString',24)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1940,'ServiceScheduleId','Service Name','MstVehicleModelServiceSchedule','ServiceScheduleId','MstString',26)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'CustomerId','Customer Account','MstVehicleInfo','CustomerId','MstString',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'Code','Code','Mst','Code','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'Description','Description','Mst','Description','String',5)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'VehicleTypeId','Vehicle Type','MstVehicleInfo','VehicleTypeId','MstString',6)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ManufacturerId','Make','MstVehicleInfo','ManufacturerId','MstString',7)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ModelId','Model','MstVehicleInfo','ModelId','MstString',8)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'SubName','Sub Name','MstVehicleInfo','SubName','String',9)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'YrofManufacture','Year of Manufacture','MstVehicleInfo','YearOfManufacture','String',10)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'DateOfRegistration','Date of Registration','MstVehicleInfo','DateOfRegistration','Date',11)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'LocationOfRTA','Location of RTA','MstVehicleInfo','LocationOfRTA','String',12)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'VehicleEngNo','Eng No','MstVehicleInfo','EngNo','String',13)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ChassisNo','Chassis No','MstVehicleInfo','ChassisNo','String',14)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'VehicleKey','Key','MstVehicleInfo','VehicleKey','String',15)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'BatteryNo','Battery No','FI_Trans_ASM_ChassisNoProperties','BatteryNo','String',16)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'BatteryNo2','Battery No2','FI_Trans_ASM_ChassisNoProperties','BatteryNo2','String',17)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ControllerNo','Controller No','FI_Trans_ASM_ChassisNoProperties','ControllerNo','String',18)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ChargerNo','Charger No','FI_Trans_ASM_ChassisNoProperties','ChargerNo','String',19)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'BatteryMake','Battery Make','FI_Trans_ASM_ChassisNoProperties','BatteryMake','String',20)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'WheelType','Wheel Type','FI_Trans_ASM_ChassisNoProperties','WheelType','String',21)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'MFGDate','Mfg Date','FI_Trans_ASM_ChassisNoProperties','MFGDate','Date',22)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'ColorId','Color','MstVehicleInfo','ColorId','MstString',23)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'Hypothecation','Hypothecation','MstVehicleInfo','Hypothecation','String',24)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'CubicCapacity','Cubic Capacity','MstVehicleInfo','CubicCapacity','String',25)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'FuelUsed','Fuel Used','MstVehicleInfo','FuelUsed','String',26)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'AvgConsumptionPerDay','Avg KMS/Day','MstCRMInfo','AvgConsumptionPerDay','Int',27)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsurancePolicyNo','Insurance PolicyNo','MstCRMInfo','InsurancePolicyNo','Int',28)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsuranceType','Insurance Type','MstCRMInfo','InsuranceType','String',29)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsuranceCompany','Insurance Company','MstCRMInfo','InsuranceCompany','String',30)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsuranceValue','Insurance Value','MstCRMInfo','InsuranceValue','Amount',31)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsurancePremium','Insurance Premium','MstCRMInfo','InsurancePremium','Amount',32)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsuranceDueDate','Insurance DueDate','MstCRMInfo','InsuranceDueDate','Date',33)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsuranceInfo1','Insurance Info1','MstCRMInfo','InsuranceInfo1','String',34)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'InsuranceInfo2','Insurance Info2','MstCRMInfo','InsuranceInfo2','String',35)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'NomineeName','Name','MstCRMInfo','NomineeName','String',36)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'NomineeAge','Age','MstCRMInfo','NomineeAge','Int',37)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1942,'NomineeRelation','Relation','MstCRMInfo','NomineeRelation','String',38)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'NoOfDays','No Of Days','Auto_MstVehicleServiceSchedule','NoOfDays','Int',5)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'NoOfKms','No Of Kms','Auto_MstVehicleServiceSchedule','NoOfKms','Int',6)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'ServiceTypeId','Service Type','Auto_MstVehicleServiceSchedule','ServiceTypeId','MstString',7)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1951,'NextServiceScheduleId','Next Service Name','Auto_MstVehicleServiceSchedule','NextServiceScheduleId','MstString',8)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1958,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1958,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1958,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1958,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1958,'CommissionPercentage','Commission','MstExecutivesCommissions','CommissionPercentage','Amount',5)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1941,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1941,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1941,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1941,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1943,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1943,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1943,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1943,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1952,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1952,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1952,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1952,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1955,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1955,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1955,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1955,'Description','Description','Mst','Description','String',4)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1944,'Name','Name','Mst','Name','String',1)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1944,'ParentId','Group','Mst','ParentId','MstString',2)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1944,'Code','Code','Mst','Code','String',3)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1944,'Description','Description','Mst','Description','String',4)");

            #endregion
            // The result holds the incoming script followed by this release's statements, each
            // ending with a line break.
            return objStr.ToString();
        }

        /// <summary>
        /// Appends the 2242 release statements. It moves one master row to type 1164 and fills the
        /// third and fourth UPI account columns of branch preferences when those values are not yet
        /// present. It also copies the interest type into the deposit header's calculation-type
        /// column.
        /// </summary>
        private string Get2242VersionTableValuesUpdationScript(string script)
        {
            StringBuilder objStr = new StringBuilder();
            objStr.AppendLine(script);
            // 1164 is the TypeId that the 2241 step gives to the Followup Type tool master, so
            // this row is placed under that master type. The WHERE clause limits the change to a
            // single MstId.
            objStr.AppendLine(@"update dbo.Mst set TypeId = 1164,RoleId =1164 where MstId =10009100000821");
            // Each guarded block runs its UPDATE only when no branch preference row already holds
            // the account id in the checked column. The UPDATE has no WHERE clause, so when it
            // runs, every row of MstBranchPreferences gets the value. For example, with three
            // branches and none holding 10009100000806 in UPIAccId3, all three are set. These
            // columns are registered in MastersMetaData by the 2239 step.
            objStr.AppendLine(@"if not exists(select UPIAccId3 from dbo.MstBranchPreferences where UPIAccId3 = 10009100000806)
begin
Update dbo.MstBranchPreferences set UPIAccId3 = 10009100000806
End
if not exists(select UPIAccId3 from dbo.MstBranchPreferences where UPIAccId4 = 10009100000807)
begin
Update dbo.MstBranchPreferences set UPIAccId4 = 10009100000807
end");
            // Copies IntrestTypeId into IntCalTypeId on every deposit header row, so any row where
            // IntrestTypeId is NULL gets NULL.
            objStr.AppendLine(@"Update dbo.FI_Trans_Soc_DepositHeader set IntCalTypeId = IntrestTypeId");
            return objStr.ToString();
        }

        /// <summary>
        /// Appends the 2241 release statements. It copies barcode attribute, expiry and token
        /// values into FBarcodeMst and FBRates, then repoints the matching metadata rows to those
        /// tables. It also adds four tool masters with menu entries, plus related field metadata.
        /// </summary>
        private string Get2241VersionTableValuesUpdationScript(string script)
        {
            StringBuilder objStr = new StringBuilder();
            objStr.AppendLine(script);
            // Switches the data type of the Executive Group and Sales Party Group fields, which
            // the 2239 step inserts, from MstString to MstChbxString. The filter is on
            // TableColumnName only, so any other metadata row with either column name changes too.
            objStr.AppendLine(@" update dbo.MastersMetaData set DataType='MstChbxString' where TableColumnName in('ExecutiveGroupId','SalesPartyGroupId')");
            // Sets GroupId to 1 on exactly one master row, chosen by MstId.
            objStr.AppendLine(@" update dbo.mst set GroupId = 1 where MstId =10009100000209");
            // UPDATE ... FROM joins FBAttributes on BarcodeId and copies thirteen attribute
            // columns into FBarcodeMst. Barcodes with no matching attribute row keep their current
            // values. If one BarcodeId had several attribute rows, SQL Server would apply just one
            // of them, in no defined order.
            objStr.AppendLine(@"UPDATE dbo.FBarcodeMst 
SET BrandId = t1.BrandId,CategoryId = t1.CategoryId,SubCategoryId=t1.SubCategoryId,ColourId= t1.ColourId,SizeId = t1.SizeId,
TypeId=t1.TypeId,PartNo=t1.PartNo,StyleNo=t1.StyleNo,DesignNo=t1.DesignNo,SubTypeId=t1.SubTypeId,
FitId=t1.FitId,FashionId=t1.FashionId,PatternId=t1.PatternId
FROM dbo.FBAttributes as t1
WHERE FBarcodeMst.BarcodeId = t1.BarcodeId ");
            // This uses the same join pattern: each barcode's expiry date is taken from
            // FI_Trans_FBExp, and barcodes absent there are left unchanged.
            objStr.AppendLine(@"UPDATE dbo.FBarcodeMst 
SET ExpiryDate = t1.ExpiryDate 
FROM dbo.FI_Trans_FBExp as t1
WHERE FBarcodeMst.BarcodeId = t1.BarcodeId ");
            // Copies TokenRate and TokenAmt from FBToken into FBRates, matching rows on BId;
            // unmatched rate rows keep their values.
            objStr.AppendLine(@"UPDATE dbo.FBRates 
SET TokenRate = t1.TokenRate ,TokenAmt=t1.TokenAmt
FROM dbo.FBToken as t1
WHERE FBRates.BId = t1.BId ");
            // This delete must come before the rename below. Once TableName is changed to
            // dbo.FBarcodeMst, the vendorid row would no longer match 'dbo.FBAttributes' and would
            // stay. The match is on stored text, so the dbo. prefix has to be present.
            objStr.AppendLine("delete from MastersMetaData where TableColumnName='vendorid' and TableName ='dbo.FBAttributes'");
            // Metadata that pointed at FBAttributes now points at FBarcodeMst, the table that
            // received the attribute values above. The data copy comes first in the text, so the
            // columns are already filled when the metadata moves.
            objStr.AppendLine("update dbo.MastersMetaData set TableName = 'dbo.FBarcodeMst' where TableName ='dbo.FBAttributes'");
            // Token fields now point at FBRates, which received TokenRate and TokenAmt above.
            objStr.AppendLine("update dbo.MastersMetaData set TableName = 'dbo.FBRates' where TableName ='dbo.FBToken'");
            objStr.AppendLine("update dbo.MastersMetaData set TableName = 'dbo.FBRates' where TableName ='dbo.FBWSP'");
            // Expiry fields now point at FBarcodeMst, which received ExpiryDate above.
            objStr.AppendLine("update dbo.MastersMetaData set TableName = 'dbo.FBarcodeMst' where TableName ='dbo.FI_Trans_FBExp'");
            // SubLedgers gets MasterId 100042 and TypeId 1160. The TransMetaData rows at the end
            // of this method refer to type 1160 through MstTypeId.
            objStr.AppendLine(@"Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values(100042,'SubLedgers',1160)");
            // Menu id 6000042 pairs with MasterId 100042 and, like the other menu rows here, is
            // hidden with an empty caption.
            objStr.AppendLine(@" Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values(6000042,100042,'',101,10,1)");
            // This column list puts Caption before TableName and ColumnName after TableColumnName,
            // so the values follow this order rather than the one in the 2239 and 2243 inserts.
            // Both column names are BarcodePriceTypeId here, so the swap changes nothing. Position
            // 64 places the field in type 1003's list.
            objStr.AppendLine(@"Insert into dbo.MastersMetaData (TypeId,Caption,TableName,TableColumnName,ColumnName,DataType,Position)values
(1003,'Barcode Price Type','dbo.MstPartyPreferences','BarcodePriceTypeId','BarcodePriceTypeId','MstString',64)");
            // This is a two-statement string: the Hamali master (MasterId 100043, TypeId 1161) and
            // its menu row 6000043.
            objStr.AppendLine(@"Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values(100043,'Hamali',1161)
Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values(6000043,100043,'',101,10,1)");
            // Types 122 and 123 each get an OSP amount field on dbo.FBRates, both at position 23.
            objStr.AppendLine(@"Insert into dbo.MastersMetaData (TypeId,Caption,TableName,TableColumnName,ColumnName,DataType,Position) 
values(122,'OSP','dbo.FBRates','OSP','OSP','Amount',23),(123,'OSP','dbo.FBRates','OSP','OSP','Amount',23)");
            // There is no column list, so the two values fill LandevelGSTMenu's columns in table
            // order. The insert fails if the table has more columns without defaults.
            objStr.AppendLine(@"Insert Into dbo.LandevelGSTMenu Values (8272,5)");

            // Followup Mode, Result and Type take the next master ids 100044 to 100046, with types
            // 1162 to 1164 and menu ids 6000044 to 6000046.
            objStr.AppendLine(@"Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values(100044,'Followup Mode',1162)
Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values(6000044,100044,'',101,10,1)");
            objStr.AppendLine(@"Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values(100045,'Followup Result',1163)
Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values(6000045,100045,'',101,10,1)");
            objStr.AppendLine(@"Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values(100046,'Followup Type',1164)
Insert into dbo.FI_Mst_UserMasters (MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values(6000046,100046,'',101,10,1)");
            // Adds a SubLedger field at position 38, address B1, to menu items 8004, 8005, 8008
            // and 8009. Each is tied to master type 1160 from the SubLedgers master above, with
            // JoinClause 0.
            objStr.AppendLine(@"Insert into dbo.TransMetaData(MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values(8004,'SubLedgerId','SubLedger','B1','FAccounts','SubLedgerId',1160,'String',38,0)
Insert into dbo.TransMetaData(MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values(8005,'SubLedgerId','SubLedger','B1','FAccounts','SubLedgerId',1160,'String',38,0)
Insert into dbo.TransMetaData(MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values(8008,'SubLedgerId','SubLedger','B1','FAccounts','SubLedgerId',1160,'String',38,0)
Insert into dbo.TransMetaData(MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values(8009,'SubLedgerId','SubLedger','B1','FAccounts','SubLedgerId',1160,'String',38,0)");
            return objStr.ToString();
        }

        /// <summary>
        /// Appends the 2239 release statements. It retypes three tool masters, hides one pendings
        /// setoff entry, and registers five branch preference fields with their UPI ledger tabs. It
        /// also adds a shortcut key, removes one system report and copies user roles into the
        /// config role column.
        /// </summary>
        private string Get2239VersionTableValuesUpdationScript(string script)
        {
            StringBuilder objStr = new StringBuilder();
            objStr.AppendLine(script);
            // MasterIds 100039 to 100041 get types 1149 to 1151, one to one in order.
            objStr.AppendLine(@"Update dbo.FI_Mst_ToolMst set TypeId = 1149 where MasterId = 100039");
            objStr.AppendLine("Update dbo.FI_Mst_ToolMst set TypeId = 1150 where MasterId = 100040");
            objStr.AppendLine("Update dbo.FI_Mst_ToolMst set TypeId = 1151 where MasterId = 100041");
            // Only menu item 8339 is hidden; its row stays in the table.
            objStr.AppendLine("update dbo.LandevelPendingsSetoff set IsHidden = 1 where MenuItemId =8339");
            // All five fields go to type 1101 and share Position 52, so that value alone gives no
            // order among them. The 2241 step retypes SalesPartyGroupId and ExecutiveGroupId, and
            // the 2242 step fills UPIAccId3 and UPIAccId4.
            objStr.AppendLine(@"Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1101,'PurchasePartyId','Purchase Party','dbo.MstBranchPreferences','PurchasePartyId','MstString',52)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1101,'SalesPartyGroupId','Sales Party Group','dbo.MstBranchPreferences','SalesPartyGroupId','MstString',52)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1101,'ExecutiveGroupId','Executive Group','dbo.MstBranchPreferences','ExecutiveGroupId','MstString',52)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1101,'UPIAccId3','UPI A/C 3','dbo.MstBranchPreferences','UPIAccId3','MstString',52)
Insert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1101,'UPIAccId4','UPI A/C 4','dbo.MstBranchPreferences','UPIAccId4','MstString',52)");
            // Tab ids 46 and 47 back the UPI A/C 3 and UPI A/C 4 fields added just above. The same
            // numbers must not already be used in LandevelLedgerTabIds.
            objStr.AppendLine(@"Insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values (46,'UPI3'),(47,'UPI4')");
            // This is a positional insert: the five values land in FIShortcutkeys' columns in
            // table order. Any change to that table's column layout changes what they mean.
            objStr.AppendLine(@"Insert Into dbo.FIShortcutkeys Values ('SplTender', 0, 1, 'T', 'H')");
            // Removes every SystemReports row for menu item 14368; if no such row exists, nothing
            // is removed and no error occurs.
            objStr.AppendLine("Delete From dbo.SystemReports where MenuItemId = 14368");
            // There is no WHERE clause, so every user row gets UserConfigRoleId equal to its own
            // UserRoleId, including NULL where UserRoleId is NULL.
            objStr.AppendLine(@"update dbo.UserCredentials set UserConfigRoleId = UserRoleId");
            // Callers receive the prior script followed by these statements, in the order they
            // were appended.
            return objStr.ToString();
        }

        #endregion
    }
}
