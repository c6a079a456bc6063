/*
 * Provides shared checks and lookups for transaction screens. Each validation is gated by a
 * LoginUserOptions flag or by a value read from the database, shows a message box when it fails,
 * and returns false only then. Otherwise it returns true, so callers carry on by default. Database
 * reads go either through stored procedures via DataConnHelper or through literal SQL via
 * GetDataBaseResultHelper. Several members feed each other: the logo is read as text, hex-decoded
 * by GetImageResultOfMember, then turned into a bitmap. The days-lock check and GetServerDate both
 * use GetServerDateWithOutOption. Report menu items built here route their clicks to
 * ReportMenuItem_Click.
 */
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    /// <summary>
    /// The struct has no fields, so every method works only from its arguments, session statics and
    /// the database, and a default instance is all a caller needs.
    /// </summary>
    public struct CommonHelper
    {
        /// <summary>
        /// Returns true whenever the image-store option is off. When the option is on, filePath
        /// must name an existing file, because FileInfo.Length throws for a missing file and
        /// nothing here catches that.
        /// </summary>
        public bool ImageValidation(string filePath)
        {
            if (LoginUserOptions.EnableDAImageStoreInDataBase)
            {
                System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                if (file != null)
                {
                    // The comparison is strict, so a file of exactly 3145728 bytes is rejected and
                    // one of 3145727 bytes passes.
                    if(file.Length < 3145728)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Places saveFileName inside a Documents folder and returns the path the caller should
        /// keep. If a file with that name is already there, it returns that existing destination
        /// path without copying. Otherwise it copies locpath over and returns locpath itself, not
        /// the new copy's path.
        /// </summary>
        public string ReplaceFileInDocumentLocation(string saveFileName, string locpath, string destinationPath)
        {
            if (!string.IsNullOrEmpty(saveFileName))
            {
                string deslocpath = string.Empty;
                // Normalises destinationPath so it ends in a folder separator. For example,
                // C:\Data becomes C:\Data\Documents\, C:\Data\ becomes C:\Data\Documents\, and
                // C:\Documents becomes C:\Documents\. A path that already ends with a separator
                // and contains Documents is left as it is.
                if (!string.IsNullOrEmpty(destinationPath))
                {
                    if (destinationPath.EndsWith("\\"))
                    {
                        if (!destinationPath.Contains("Documents"))
                        {
                            destinationPath = destinationPath + "Documents\\";
                        }
                    }
                    else if (!destinationPath.Contains("Documents"))
                    {
                        destinationPath = destinationPath + "\\" + "Documents\\";
                    }
                    else
                    {
                        destinationPath = destinationPath + "\\";
                    }
                    try
                    {
                        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(destinationPath);
                        if (!dir.Exists)
                        {
                            // The folder is created on demand so that the existence test and the
                            // copy below have a real directory to work in.
                            dir.Create();
                        }
                        deslocpath = destinationPath + saveFileName;
                        if (System.IO.File.Exists(deslocpath))
                            return deslocpath;
                        ReplaceFileInDocumentLocationWhileSaving(locpath, deslocpath);
                        return locpath;
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    // With no destinationPath, a Documents folder under the application base
                    // directory is used. This branch has no try, so I/O exceptions reach the
                    // caller.
                    deslocpath = System.AppDomain.CurrentDomain.BaseDirectory + "Documents" + "\\";
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(deslocpath);
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }
                    deslocpath = deslocpath + saveFileName;
                    if (System.IO.File.Exists(deslocpath))
                        return deslocpath;
                    ReplaceFileInDocumentLocationWhileSaving(locpath, deslocpath);
                    return locpath;
                }
            }
            // Reached when saveFileName is null or empty, and also when the first branch caught an
            // exception, so an empty string means nothing was placed.
            return string.Empty;
        }
        /// <summary>
        /// Copies with overwrite enabled and does nothing when either path is null or empty. Any
        /// exception from the copy is caught here and not passed on.
        /// </summary>
        public void ReplaceFileInDocumentLocationWhileSaving(string sourcePath, string destinationPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(destinationPath) && !string.IsNullOrEmpty(sourcePath))
                {
                    System.IO.File.Copy(sourcePath, destinationPath, true);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Asks the document-location stored procedure for a single value with an empty Data
        /// element as its input, and turns a null result into an empty string.
        /// </summary>
        public string GetDocumentLocation()
        {
            XElement dataElements = new XElement("Data");
            DataConnHelper dCHelper = new DataConnHelper();
            string result = dCHelper.GetResultFromDataBase(CalroVio.Enums.SPName.SP_GetDocumentLocation.ToString(), dataElements, CalroVio.Enums.TransType.SelectAll.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns false only when the back-dated warning option is on, menuTag is a
        /// LandevelMenuItemData with a positive MenuItemId, the stored procedure returns a latest
        /// voucher date for that menu, that date falls on a later day than date, and the user
        /// answers No.
        /// </summary>
        public bool BackDatedEntriesValidation(object menuTag, DateTime date)
        {
            if (LoginUserOptions.EnableWarningsForBackDatedEntries)
            {
                LandevelMenuItemData fmData = menuTag as LandevelMenuItemData;
                if (fmData != null && fmData.MenuItemId > 0)
                {
                    XElement xData = new XElement("VoucherData", new XAttribute("MenuItemId", fmData.MenuItemId));
                    var voucherMaxDate = new DataConnHelper().GetResultFromDataBase(CalroVio.Enums.SPName.SP_GetMaxVoucherDate.ToString(), xData, CalroVio.Enums.TransType.SelectIndividual.ToString());
                    if (!string.IsNullOrEmpty(voucherMaxDate))
                    {
                        // Only calendar days are compared, so a latest voucher earlier on the same
                        // day does not trigger the prompt. The returned text is parsed with the
                        // current culture.
                        if (Convert.ToDateTime(voucherMaxDate).Date > date.Date)
                        {
                            if (MessageBox.Show("Previous voucher date is higher than the current voucher date." + "Are you sure to save the transaction ? ", "Message", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Both bounds are inclusive and are compared as full DateTime values, time of day
        /// included, against the company period held in LoginUserSession.
        /// </summary>
        public bool DateValidation(DateTime date)
        {
            if (LoginUserOptions.ValidateTransactionSavingForAccountingPeriod)
            {
                DateTime fromDate = LoginUserSession._companyFromDate;
                DateTime toDate = LoginUserSession._companyToDate;
                if (fromDate > date || date > toDate)
                {
                    MSGHelper msgHelper = new MSGHelper();
                    msgHelper.MessageBox(MessageType.OK, "Please select the date between accounting period only.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// A daysLock of zero or less disables the check. The cutoff keeps the server's time of
        /// day. For example, with the server at 10:30 on day D and daysLock 5, the cutoff is 10:30
        /// on D-5, so a date of D-5 is rejected and D-4 is accepted.
        /// </summary>
        public bool DaysLockValidation(DateTime date, int daysLock)
        {
            if (LoginUserOptions.ValidateTransactionSaveandEditforDaysLock && daysLock > 0)
            {
                DateTime today = GetServerDateWithOutOption();
                today = today.AddDays(-daysLock);
                if (date.Date < today)
                {
                    MSGHelper msgHelper = new MSGHelper();
                    msgHelper.MessageBox(MessageType.OK, "Transaction can't be saved/edited. The date is locked for " + "'" + date.Date.ToString("dd-MM-yyyy") + "'");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Starts from the local clock and uses it when the server-date procedure returns nothing.
        /// A non-empty result that does not parse yields DateTime.MinValue, because TryParse
        /// overwrites the out value on failure.
        /// </summary>
        public DateTime GetServerDateWithOutOption()
        {
            DateTime serverDateTime  = DateTime.Now;
            XElement dataElements = new XElement("ServerDate");
            DataConnHelper dCHelper = new DataConnHelper();
            string result = dCHelper.GetResultFromDataBase(CalroVio.Enums.SPName.SP_GetServerDate.ToString(), dataElements, CalroVio.Enums.TransType.Count.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                DateTime.TryParse(result, out serverDateTime);
            }
            return serverDateTime;
        }
        /// <summary>
        /// Uses the database server's date only when SetServerDateAsDate is on, and the local clock
        /// otherwise.
        /// </summary>
        public DateTime GetServerDate()
        {
            DateTime today = DateTime.Now;
            if (LoginUserOptions.SetServerDateAsDate)
            {
                today = GetServerDateWithOutOption();
            }
            return today;
        }
        /// <summary>
        /// Builds a context menu listing the reports linked to the given transaction menu in
        /// LandevelTransactionToReport. A null fmData, or no linked rows, gives an empty menu with
        /// default styling.
        /// </summary>
        public System.Windows.Controls.ContextMenu ContextMenuForAllReports(LandevelMenuItemData fmData)
        {
            System.Windows.Controls.ContextMenu menu = new System.Windows.Controls.ContextMenu();
            if (fmData!= null)
            {
                menu.Background = System.Windows.Media.Brushes.LightYellow;
                var transMenuId = fmData.MenuItemId;
                string getReports = @"select  ReportMenuItemId as MenuItemId, dbo.MenuItemName(TransMenuItemId) as  MenuItemName ,dbo.MenuItemName(ReportMenuItemId) as ReportName from dbo.LandevelTransactionToReport
                                where TransMenuItemId =" + transMenuId.ToString() + " ";
                DataTable dtList = new GetDataBaseResultHelper().GetDataTableByQuery(getReports);
                if (dtList != null && dtList.Rows.Count > 0)
                {
                    try
                    {
                        for (int i = 0; i < dtList.Rows.Count; i++)
                        {
                            long reportId = Convert.ToInt32(dtList.Rows[i]["MenuItemId"]);
                            // A report is listed only if the session's menu list holds an item
                            // with the same MenuItemId, compared as text, so reports the user has
                            // no menu entry for are left out.
                            var landevelMenuItemDataList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(reportId.ToString())).FirstOrDefault();
                            if (landevelMenuItemDataList != null)
                            {
                                string reportName = dtList.Rows[i]["ReportName"].ToString();
                                System.Windows.Controls.MenuItem fiMenu = new System.Windows.Controls.MenuItem();
                                // The catch below wraps the whole loop, so an exception on any
                                // row, such as one from the Name setter, stops further items while
                                // keeping those already added.
                                string formName = reportName.Replace(" ", "");
                                fiMenu.Name = formName;
                                fiMenu.Header = reportName;
                                // The Tag carries the report id so that ReportMenuItem_Click can
                                // find the matching main-window menu item.
                                fiMenu.Tag = reportId;
                                fiMenu.Click += ReportMenuItem_Click;
                                menu.Items.Add(fiMenu);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            return menu;
        }
        /// <summary>
        /// Opens a report by finding the first main-window panel item whose MenuItemId text equals
        /// the clicked item's Tag text, and raising a Click event on it as if the user had chosen
        /// it there.
        /// </summary>
        public void ReportMenuItem_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
            if (menuItem != null)
            {
                var reportId = menuItem.Tag.ToString();
                if (!string.IsNullOrEmpty(reportId))
                {
                    var menuItemArray = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.ToString().Equals(reportId.ToString())).ToArray();
                    if (menuItemArray != null && menuItemArray.Count() > 0)
                    {
                        menuItemArray[0].RaiseEvent(new RoutedEventArgs(System.Windows.Controls.MenuItem.ClickEvent));
                    }
                }
            }
        }

        /// <summary>
        /// A currencyId of zero or less passes without checks. A transaction in the company
        /// currency must have a rate of exactly 1, and 1.00m counts as equal. Any other currency
        /// may not have a rate of 1 or 0, though other values pass.
        /// </summary>
        public bool CompanyCurrencyValidation(decimal exchangeRate, long currencyId)
        {
            try
            {
                if(currencyId > 0)
                {
                    if(LoginUserSession.CompanyCurrency == currencyId)
                    {
                        if(exchangeRate != 1)
                        {
                            MSGHelper msgHelper = new MSGHelper();
                            msgHelper.MessageBox(MessageType.Error, "Exchange Rate should be '1' If Transaction Currency and Company Currency Are Same.");
                            return false;
                        }
                    }
                    else
                    {
                        if (exchangeRate == 1)
                        {
                            MSGHelper msgHelper = new MSGHelper();
                            msgHelper.MessageBox(MessageType.Error, "Exchange Rate should not be '1' If Transaction Currency and Company Currency Are Different.");
                            return false;
                        }
                        if (exchangeRate == 0)
                        {
                            MSGHelper msgHelper = new MSGHelper();
                            msgHelper.MessageBox(MessageType.Error, "Exchange Rate should not be '0' If Transaction Currency and Company Currency Are Different.");
                            return false;
                        }
                    }
                }
            }
            catch(Exception e)
            {

            }
            return true;
        }

        /// <summary>
        /// Reads the required mobile-number length from the first CompanyDetails row. An empty or
        /// non-numeric value gives 0.
        /// </summary>
        public int GetMobileNoDigits()
        {
            int digit = 0;
            var query = @"select top(1) MobileNoValidate from dbo.CompanyDetails";
            var result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                int.TryParse(result, out digit);
            }
            return digit;
        }
        public string GetBackupLocation()
        {
            string location = string.Empty;
            var query = @"select top(1) BackupLocation from dbo.CompanyDetails";
            var result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                location = result;
            }
            return location;
        }
        /// <summary>
        /// A length setting of 0 turns the check off. Otherwise a number is required, and its
        /// character count must match exactly. For example, with a setting of 10, 9876543210 passes
        /// and +919876543210, at 13 characters, fails.
        /// </summary>
        public bool MobileNoValidation(string mobileNo)
        {
            int digit = GetMobileNoDigits();
            if (digit > 0)
            {
                if (!string.IsNullOrEmpty(mobileNo))
                {
                    if (mobileNo.Length == digit)
                    {
                        return true;
                    }
                    else
                    {
                        MSGHelper msgHelper = new MSGHelper();
                        msgHelper.MessageBox(MessageType.Error, "Mobile No Digits Should Be Equals To " + "'" + digit.ToString() + "'" + " Digits.");
                        return false;
                    }
                }
                else
                {
                    MSGHelper msgHelper = new MSGHelper();
                    msgHelper.MessageBox(MessageType.Error, "Mobile No Required.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the voucher series text of the company's current financial year only when that
        /// year has EnableFYVSWithDefaultVSForAllTransactions set, and an empty string otherwise.
        /// </summary>
        public string GetFinancialYearVS()
        {
            string query = @"select a.VoucherSeriesText as VS from dbo.MstVoucherSeriesText a
join dbo.MstFinancialYearData b on a.MstId = b.MstId
where a.MstId IN (select top(1) FinancialYearId from dbo.CompanyDetails)
and b.EnableFYVSWithDefaultVSForAllTransactions = 1";
            var result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates a master named name under the type linked to mstTypeGroupId. It returns the new
        /// MstId, or 0 when no row is inserted or the result does not parse. First it makes sure an
        /// All &lt;group name&gt; group row with GroupId 1 exists for that type, then it inserts
        /// the master with that group as its parent.
        /// </summary>
        public long MasterCreation(long mstTypeGroupId, string name)
        {
            string findGroupQuery = @"  Declare @typeId int 
 set @typeId =(select top(1) TypeId from dbo.MstTypeGroups where MstTypeGroupId = "+mstTypeGroupId.ToString() + ") " + @"
 declare @groupId bigint set @groupId =(select top(1) MstId from dbo.Mst where TypeId = @typeId  and GroupId =1) " +@"
 select @groupId";
            var result = new GetDataBaseResultHelper().GetResultFromDB(findGroupQuery);
            // A null result skips group creation. Only an empty result, meaning no group row was
            // found, leads to the insert of an All group that uses its own id from GetMasterId.
            if (result != null)
            {
                if (string.IsNullOrEmpty(result))
                {
                    long getMstId = new MstListHelper().GetMasterId();
                    string queryForCreateGroup = @" declare @typegroupId bigint set @typegroupId =" + mstTypeGroupId.ToString() + @"
 Declare @typeId int 
 set @typeId =(select top(1) TypeId from dbo.MstTypeGroups where MstTypeGroupId = @typegroupId) 
 if(@typeId > 0) 
 Begin  
 declare @groupname nvarchar(250) set @groupname = Isnull((select top(1) MstTypeGroupName from dbo.MstTypeGroups where MstTypeGroupId = @typegroupId),'')
 set @groupname = 'All '+@groupname
 if not exists(select MstId from dbo.Mst where TypeId = @typegroupId and Name like @groupname) 
 begin 
 Insert into dbo.Mst (MstId,Name,TypeId,ParentId,RoleId,UserId,GroupId)Values(  "+ getMstId.ToString() + @",@groupname,@typeId,0,@typeId,1,1)
 End
 end";
                    new GetDataBaseResultHelper().GetResultFromDB(queryForCreateGroup);
                }
            }
            //Below Code for Master Creation
            long mId = new MstListHelper().GetMasterId();
            // Single quotes are doubled so the name stays inside its SQL string literal, so O'Neil
            // is sent as O''Neil.
            string safeName = (name ?? string.Empty).Replace("'", "''");
            string query = @" Declare @typeId int " + Environment.NewLine +
@" set @typeId =(select top(1) TypeId from dbo.MstTypeGroups where MstTypeGroupId = " + mstTypeGroupId.ToString() + ") " + Environment.NewLine +
@" if(@typeId > 0) " + Environment.NewLine +
@" Begin " + Environment.NewLine +
@" declare @groupId bigint set @groupId =(select top(1) MstId from dbo.Mst where TypeId = @typeId  and GroupId =1) " + Environment.NewLine +
@" if not exists(select MstId from dbo.Mst where TypeId = " + mstTypeGroupId.ToString() + " and Name like'" + safeName + "') " + Environment.NewLine +
@" begin " + Environment.NewLine +
@" Insert into dbo.Mst (MstId,Name,TypeId,ParentId,RoleId,UserId)Values( " +
 mId.ToString() + ",'" + safeName + "',@typeId,@groupId,@typeId," + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + ")" + Environment.NewLine +
" select " + mId.ToString() + Environment.NewLine +
" End " + Environment.NewLine +
" else Select 0 End";



            var result2 = new GetDataBaseResultHelper().GetResultFromDB(query);
            long result3 = 0;
            if (!string.IsNullOrEmpty(result2))
            {
                // The script selects the new id after inserting and 0 when a matching name exists.
                // Anything that is not a number leaves result3 at 0.
                long.TryParse(result2, out result3);
            }

            return result3;
        }

        /// <summary>
        /// Reads the logo as hex text from CompanyLogo, decodes it to bytes, then to an image.
        /// Returns null when there is no logo or either step fails.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GetCompanyLogo()
        {
            var query = @"select Logo from dbo.CompanyLogo";
            var result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if(result != null && !string.IsNullOrEmpty(result))
            {
                byte[] image = GetImageResultOfMember(result);
                System.Windows.Media.Imaging.BitmapImage logoBitmap = ByteArrayToBitmapImage(image);
                if(logoBitmap != null)
                {
                    return logoBitmap;
                }
            }
            return null;
        }

        public System.Windows.Media.Imaging.BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0)
                return null;

            try
            {
                var bitmap = new System.Windows.Media.Imaging.BitmapImage();
                using (var memoryStream = new System.IO.MemoryStream(byteArray))
                {
                    bitmap.BeginInit();
                    // OnLoad makes the bitmap read all its pixels during EndInit, which is
                    // required because the memory stream is disposed as soon as the using block
                    // ends.
                    bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    bitmap.StreamSource = memoryStream;
                    bitmap.EndInit();
                }
                return bitmap;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Decodes a string of hex digit pairs into bytes, for example 0A1B into the two bytes 0x0A
        /// and 0x1B. A value of odd length or with non-hex characters throws inside the loop and
        /// yields null.
        /// </summary>
        public byte[] GetImageResultOfMember(object value)
        {
            try
            {
                if (value != null)
                {
                    // Text containing a backslash, such as a file path, is not treated as hex
                    // data, so it also yields null.
                    if (!value.ToString().Contains("\\"))
                    {
                        int numberChars = value.ToString().Length;
                        byte[] bytes = new byte[numberChars / 2];
                        for (int i = 0; i < numberChars; i += 2)
                            bytes[i / 2] = Convert.ToByte(value.ToString().Substring(i, 2), 16);
                        return bytes;
                    }
                }
            }
            catch(Exception e)
            {

            }
            return null;
        }


    }
}
