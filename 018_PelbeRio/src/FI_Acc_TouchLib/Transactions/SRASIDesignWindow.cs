/*
 * Builds the column layout for a single "Vouchers" grid tab and appends it to a caller's
 * transaction feature data. The constructor captures menu item data from the calling window.
 * GetSystemDefinedColumns then creates the tab and fills it through one private factory per
 * column, numbering positions in the order the columns are added.
 */
using CalroVio.Enums;

using CalveRel.Constants;

using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;


namespace FI_Acc_TouchLib.Transactions
{
  public class SRASIDesignWindow
  {
    /// <summary>
    /// Set only when the object passed to the constructor implements IFContextMenu; otherwise it is
    /// null.
    /// </summary>
    IFContextMenu? _icontextMenu;

    /// <summary>
    /// Not null after construction: it holds either the caller's FMData or a new empty instance.
    /// </summary>
    FI_SessionLib.Constants.LandevelMenuItemData _fmData;

    public SRASIDesignWindow(object obj)
    {
      // Accepts any object; a caller that is not a LandevelBaseTrans gets empty menu item data
      // instead of null.
      var prev = obj as FI_TransDesigner.Helpers.LandevelBaseTrans;

      _icontextMenu = obj as IFContextMenu;

      if (prev != null)
      {
        _fmData = prev.FMData;
      }
      else
        _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
    }

    /// <summary>
    /// Changes and returns the same configData instance, adding one grid definition to its BfdList;
    /// each further call adds another tab.
    /// </summary>
    public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
    {
      //======> Body Details Grid Columns
      BFD items = new(1);
      items.TabName = "Vouchers";
      items.RequiredFooter = (int)FIsRequired.True;
      items.address = FTabs.FSUB.ToString();
      items.SetDonotShowFilterRow(1);
      // Incremented before each call, so positions run from 1 to 7 in the order below; reordering
      // these lines reorders the grid columns.
      int p = 0;

      items.bodyColsList.Add(GetExchangeBtn(++p, items.address));
      items.bodyColsList.Add(GetVoucherNo(++p, items.address));
      items.bodyColsList.Add(GetVoucherDate(++p, items.address));
      items.bodyColsList.Add(GetTransId(++p, items.address));
      items.bodyColsList.Add(GetBillValue(++p, items.address));
      items.bodyColsList.Add(GetCustName(++p, items.address));
      // The mobile number is passed as not required and read-only.
      items.bodyColsList.Add(GetCustMobileNo(++p, items.address, false, true));

      configData.BfdList.Add(items);

      return configData;
    }
    
    /// <summary>
    /// The only column fixed as required: a search button captioned "Get", keyed by
    /// AccGetEnums.GetRetData.
    /// </summary>
    private TransColumnPropertiesData GetExchangeBtn(int position, string address) => new()
    {
      ColumnName = AccGetEnums.GetRetData.ToString(),
      DataType = FDataTypes.fSearchButton.ToString(),
      Position = position,
      Address = address,
      IsRequired = true,
      Caption = "Get"
    };

    private TransColumnPropertiesData GetVoucherNo(int position, string address) => new()
    {
      ColumnName = FCols.FVoucherNo.ToString(),
      DataType = FDataTypes.fText.ToString(),
      Position = position,
      Address = address,
      Caption = "Voucher No",
      IsReadOnly = true
    };

    private TransColumnPropertiesData GetVoucherDate(int position, string address) => new()
    {
      ColumnName = UnHoldEnum.FVoucherDate.ToString(),
      DataType = FDataTypes.fText.ToString(),
      Position = position,
      Address = address,
      Caption = "Voucher Date",
      IsReadOnly = true
    };
    /// <summary>
    /// Hidden and read-only, so the transaction id is part of the grid without being displayed.
    /// </summary>
    private TransColumnPropertiesData GetTransId(int position, string address) => new()
    {
      ColumnName = UnHoldEnum.TransId.ToString(),
      DataType = FDataTypes.fText.ToString(),
      Position = position,
      Address = address,
      Caption = "TransId",
      IsReadOnly = true,
      IsHidden = true
    };  
    /// <summary>
    /// Uses the currency data type, unlike the text columns around it.
    /// </summary>
    private TransColumnPropertiesData GetBillValue(int position, string address) => new()
    {
      ColumnName = UnHoldEnum.FBillValue.ToString(),
      DataType = FDataTypes.fCurrency.ToString(),
      Position = position,
      Address = address,
      Caption = "Bill Value",
      IsReadOnly = true
    };    
    private TransColumnPropertiesData GetCustName(int position, string address) => new()
    {
      ColumnName = UnHoldEnum.FCustName.ToString(),
      DataType = FDataTypes.fText.ToString(),
      Position = position,
      Address = address,
      Caption = "Customer Name",
      IsReadOnly = true
    };      
    /// <summary>
    /// Required and read-only come from the caller instead of being fixed like the other columns,
    /// and the Enter key is disabled on this column.
    /// </summary>
    private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly) => new()
    {
      ColumnName = UnHoldEnum.FCustMobile.ToString(),
      DataType = FDataTypes.fText.ToString(),
      Position = position,
      Address = address,
      Caption = "Mobile No",
      IsRequired = isRequred,
      IsReadOnly = isReadonly,
      DisableEnterKey = true
    };
  }
}
