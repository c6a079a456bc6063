/*
 * Loads master records and maps them into CommonMstData objects. One path sends an XElement
 * carrying MstId to a stored procedure through DataConnHelper, parses the returned XML, and passes
 * each child element through GetCommonMstDataByGivenXElement. Id-based lookups are handed to
 * GetMstListHelper or matched against a list already in memory. The struct also fetches a master
 * id for the session's branch and user, and stamps the last-update time of a menu item. For one
 * menu item it also refreshes the LoginUserFeatures flags from a feature table. Finally, it
 * records a saved screen's XML as a history row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
  public struct MstListHelper
  {
    /// <summary>
    /// Returns an empty CommonMstData when the result string is empty, has no child elements, or
    /// anything throws, since the bare catch swallows parse and conversion errors alike. When
    /// several child elements come back, each one replaces the previous, so the last element wins.
    /// </summary>
    public CommonMstData GetMasterDataFromDataBaseUsingMstId(string mstId)
    {
      CommonMstData mstData = new CommonMstData();
      try
      {
        XElement getXEle = new XElement("Mst", new XAttribute("MstId", mstId));
        string resultString = new DataConnHelper().GetResultFromDataBase(((OldSPNames)59).ToString(), getXEle, ((OldTransTypes)728).ToString());
        if (!string.IsNullOrEmpty(resultString))
        {
          XElement mstsXEle = XElement.Parse(resultString);
          if (mstsXEle != null && mstsXEle.HasElements)
          {
            foreach (XElement mstXEle in mstsXEle.Elements())
            {
              mstData = this.GetCommonMstDataByGivenXElement(mstXEle);
            }
          }
        }
      }
      catch { }
      return mstData;
    }
    /// <summary>
    /// Copies each attribute only when it is present; missing ones keep the CommonMstData defaults.
    /// Numeric attributes go through Convert, which throws FormatException on non-numeric text. The
    /// caller above catches that, but direct callers get the exception.
    /// </summary>
    public CommonMstData GetCommonMstDataByGivenXElement(XElement mstXEle)
    {
      CommonMstData mstData = new CommonMstData();
      if (mstXEle.Attribute((XName)"MstId") != null)
      {
        mstData.Id = System.Convert.ToInt64(mstXEle.Attribute((XName)"MstId").Value);
      }
      if (mstXEle.Attribute((XName)"Name") != null)
      {
        mstData.Name = mstXEle.Attribute((XName)"Name").Value;
      }
      if (mstXEle.Attribute((XName)"TypeId") != null)
      {
        mstData.TypeId = System.Convert.ToInt32(mstXEle.Attribute((XName)"TypeId").Value);
      }
      if (mstXEle.Attribute((XName)"TypeName") != null)
      {
        mstData.TypeName = mstXEle.Attribute((XName)"TypeName").Value;
      }
      if (mstXEle.Attribute((XName)"ParentId") != null)
      {
        mstData.ParentId = System.Convert.ToInt64(mstXEle.Attribute((XName)"ParentId").Value);
      }
      if (mstXEle.Attribute((XName)"Code") != null)
      {
        mstData.Code = mstXEle.Attribute((XName)"Code").Value;
      }
      if (mstXEle.Attribute((XName)"Description") != null)
      {
        mstData.Description = mstXEle.Attribute((XName)"Description").Value;
      }
      if (mstXEle.Attribute((XName)"Inactive") != null)
      {
        mstData.Inactive = System.Convert.ToInt32(mstXEle.Attribute((XName)"Inactive").Value);
      }
      if (mstXEle.Attribute((XName)"GroupId") != null)
      {
        mstData.GroupId = System.Convert.ToInt32(mstXEle.Attribute((XName)"GroupId").Value);
      }
      if (mstXEle.Attribute((XName)"VoucherSeriesText") != null)
      {
        mstData.VoucherSeriesText = mstXEle.Attribute((XName)"VoucherSeriesText").Value;
      }
      // A missing or zero GroupId makes a MstType group from ParentId and GroupName. For example,
      // ParentId 12 with GroupName "Sales" gives Group {Id 12, Name "Sales"}. A nonzero GroupId
      // leaves Group unassigned here.
      if (mstData.GroupId == 0)
      {
        MstType group = new MstType();
        group.Id = mstData.ParentId;
        if (mstXEle.Attribute((XName)"GroupName") != null)
        {
          group.Name = mstXEle.Attribute((XName)"GroupName").Value;
        }
        mstData.Group = group;
      }
      return mstData;
    }
    /// <summary>
    /// Only text that parses as a long greater than zero triggers the lookup, so "abc", "0" and
    /// "-5" return an empty CommonMstData. The parsed value is turned back into a string, so "007"
    /// is passed on as "7".
    /// </summary>
    public CommonMstData GetCommonMstData(string idString)
    {
      long id = 0;
      if (long.TryParse(idString, out id) && id > 0)
      {
        GetMstListHelper mstlisthelper = new GetMstListHelper();
        return mstlisthelper.GetCommonMstData(id.ToString());
      }
      return new CommonMstData();
    }
    /// <summary>
    /// Same rule as the string overload: zero or negative ids skip the lookup and give an empty
    /// object.
    /// </summary>
    public CommonMstData GetCommonMstData(long id)
    {

      if (id > 0)
      {
        GetMstListHelper mstlisthelper = new GetMstListHelper();
        return mstlisthelper.GetCommonMstData(id.ToString());
      }
      return new CommonMstData();
    }
    public List<CommonMstData> GetCommonMstDataList(MstTypeId type)
    {
      GetMstListHelper mstlisthelper = new GetMstListHelper();
      // The enum is passed as its underlying int value.
      return mstlisthelper.GetMastersByTypeId(System.Convert.ToInt32(type));
    }
    /// <summary>
    /// Returns the first item whose Id equals the parsed id, in list order, so the earlier of any
    /// duplicates wins. An invalid or non-positive id, a null or empty list, or no match all give a
    /// new empty CommonMstData.
    /// </summary>
    public CommonMstData GetCommonMstDataByGivenList(string idString, List<CommonMstData> commonList)
    {
      long id = 0;
      if (long.TryParse(idString, out id)&&id>0 && commonList !=null && commonList.Count > 0)
      {
        List<CommonMstData> mstDataList = commonList.Where(x => x.Id.Equals(id)).ToList();
        if (mstDataList.Count > 0)
        {
          return mstDataList[0];
        }
      }
     return new CommonMstData();
    }
    /// <summary>
    /// The constant is only a starting value. long.TryParse writes 0 into masterId when parsing
    /// fails, so unparseable text returns 0. A parsed zero or negative value is returned as is. The
    /// constant survives only if the helper call throws before TryParse runs.
    /// </summary>
    public long GetMasterId()
    {
      long masterId = 10099990000001;
      try
      {
        string mstIdString = GetMasterIdForGivenBranchandUserCode();
        if (long.TryParse(mstIdString, out masterId) && masterId > 0)
          return masterId;
      }
      catch (Exception e)
      {

        // The exception text is shown in a WPF message box, and masterId is then returned
        // unchanged.
        System.Windows.MessageBox.Show(e.ToString());
      }
      return masterId;
    }
    private string GetMasterIdForGivenBranchandUserCode()
    {
      // A zero _FDBId is replaced by the fixed code "100" before the request is built.
      string branchcode = LoginUserSession._FDBId.ToString();
      if (LoginUserSession._FDBId == 0)
      {
        branchcode = "100";
      }
      XElement getMasterDataXEle = new XElement("MstData",
          new XAttribute("LCodeId", branchcode),
          new XAttribute("BranchCodeId", LoginUserSession._branchCodeId),
          new XAttribute("UserId", LoginUserSessionForDataLib._userId)
          );
      // Returns the raw stored-procedure result, which GetMasterId expects to be a plain number.
      return new DataConnHelper().GetResultFromDataBase(((SPName)114).ToString(), getMasterDataXEle, ((TransType)102).ToString());

    }

    /// <summary>
    /// Writes today's date, passed through GetDateReplace, and the time with milliseconds into the
    /// row for menuItemId. Each call overwrites the previous stamp.
    /// </summary>
    public void UpdateSyncAdminTasks(int menuItemId)
    {
      DateTimeFormat dtf = new DateTimeFormat();
      DateTime dt = DateTime.Now;
      string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
      string date = dtf.GetDateReplace(dt.ToString("yyyy-MM-dd"));
      string updateQuery = "update dbo." + ((FTables)120).ToString() + " set LastUpdatedDate='" + date + "',LastUpdatedTime='" + time + "' where MenuItemId = " + menuItemId.ToString();
      new GetDataBaseResultHelper().GetResultFromDB(updateQuery);
      // Only this one menu item also reloads feature rows and reapplies LoginUserFeatures. An
      // empty or null table leaves the current flags untouched.
      if (menuItemId.Equals(System.Convert.ToInt32(9959)))
      {
        XElement uXEle = new XElement("Trans");
        DataTable filters = new DataConnHelper().GetDataTableFromDataBase(((SPName)4).ToString(), uXEle, ((TransType)17).ToString());
        if (filters != null && filters.Rows.Count > 0)
        {
          this.SetFeatures(filters);
        }
      }
    }
    public void SetFeatures(DataTable dt)
    {
      this.SetFeatureValue(dt);
    }
    /// <summary>
    /// Each public property of LoginUserFeatures becomes true when any row's Feature column equals
    /// the property name exactly (case-sensitive), and false otherwise. A feature absent from the
    /// table therefore turns its flag off. The Type object is passed as the target, which is
    /// ignored for static properties. A property whose setter throws is skipped by the inner catch,
    /// and the loop goes on.
    /// </summary>
    public void SetFeatureValue(DataTable dt)
    {
      try
      {
        Type t = typeof(LoginUserFeatures);
        System.Reflection.PropertyInfo[] tInfo = t.GetProperties();
        if (tInfo != null)
        {
          foreach (System.Reflection.PropertyInfo info in tInfo)
          {
            // Scans every row for every property, so the work grows with properties times rows.
            List<DataRow> rows = dt.AsEnumerable().Where(x => x["Feature"].ToString().Equals(info.Name)).ToList();
            if (rows != null && rows.Count > 0)
            {
              try { t.GetProperty(info.Name).SetValue(t, true, null); } catch (Exception) { }
            }
            else
            {
              try { t.GetProperty(info.Name).SetValue(t, false, null); } catch (Exception) { }

            }
          }
        }
      }
      catch { }
    }
    /// <summary>
    /// Serializes saveDataXEle into the EditedData attribute as text. It stores that alongside
    /// user, machine, date, time to the second and remarks, and discards the stored-procedure
    /// result.
    /// </summary>
    public void SaveFScreenSaveHistory(int menuItemId, XElement saveDataXEle, string remarks)
    {
      DateTime dt = DateTime.Now;
      string date = dt.ToString("yyyy-MM-dd");
      string time = string.Format("{0:HH:mm:ss}", DateTime.Now);
      XElement xEleData = new XElement("Data"
              , new XAttribute("MenuItemId", menuItemId)
              , new XAttribute("UserId", LoginUserSessionForDataLib._userId)
              , new XAttribute("EditedDate", date)
              , new XAttribute("EditedTime", time)
              , new XAttribute("EditedData", saveDataXEle.ToString())
              , new XAttribute("MachineId", LoginUserSessionForDataLib._SysCode)
              , new XAttribute("Remarks", remarks)
          );
      new DataConnHelper().GetResultFromDataBase(((SPName)27).ToString(), xEleData, ((TransType)131).ToString());
    }
  }
}
