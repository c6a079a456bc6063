/*
 * Builds a dashboard control with one card button for each active cash or bank account, keeping at
 * most ten of each kind, all read from the database. GetAccountsDashboard creates the control, and
 * GetBankAndCashAccounts queries the accounts and gives each one a color from DashboardColors. It
 * then adds each card made by CreateDashboardCard to the cash or bank panel according to TypeId.
 * When a card loads, it runs CashAndBankAccountsBalance on a worker thread and writes the
 * formatted balance into the template's value text. The account list is read synchronously while
 * the control is built, but each balance arrives later, card by card.
 */
using BelveLin.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarbeVik.FI_DashboardLib
{
    public class DashboardButtonsHelper
    {
        public void GetButtons()
        {
        }
        public AccsDashbordUC GetAccountsDashboard()
        {
            AccsDashbordUC uCAccsDashbordUC = new AccsDashbordUC();
            // The panels are filled before the control is returned, so the caller gets a control
            // that already holds every card; only the balances are still pending.
            GetBankAndCashAccounts(uCAccsDashbordUC);
            return uCAccsDashbordUC;
        }
        private Button CreateDashboardCard(string title, Func<Task<string>> refreshAction, Brush background, string description)
        {
            Button button = new Button();
            button.Margin = new Thickness(5);
            button.Padding = new Thickness(10);
            button.VerticalAlignment = VerticalAlignment.Top;
            button.HorizontalAlignment = HorizontalAlignment.Left;
            // NaN leaves the height unset, so the card sizes to the content of its template.
            button.Height = double.NaN;
            button.MinWidth = 180;
            button.Background = background;
            button.Focusable = true;
            // The card can take focus but is kept out of keyboard tab order.
            button.IsTabStop = false;
            // The template replaces the default button chrome, so the visible background comes
            // from the template's Border, which receives the same brush.
            button.Template = GetWindowsDesktopIconTemplate(title, background, description);

            // ---------------------------------------------------------
            // LOAD EVENT
            // ---------------------------------------------------------
            button.Loaded += async (s, e) =>
            {
                // FindName works only after the template is applied, which is why the parts are
                // looked up in Loaded and not right after the button is created.
                Button refreshBtn = (Button)button.Template.FindName("PART_RefreshButton", button);
                TextBlock valueText = (TextBlock)button.Template.FindName("PART_ValueText", button);

                if (valueText != null)
                {
                    // Refresh button
                    if (refreshBtn != null)
                    {
                        // A refresh part is hooked only if the template contains an element with
                        // that name; clicking it shows "Loading..." again and re-runs the same
                        // balance query.
                        refreshBtn.Click += async (sender, args) =>
                        {
                            valueText.Text = "Loading...";
                            string freshValue = await refreshAction();
                            valueText.Text = freshValue;
                        };
                    }

                    // Initial load
                    valueText.Text = "Loading...";
                    // The await resumes on the UI thread, so setting Text afterwards is allowed,
                    // while the query itself runs inside Task.Run in refreshAction.
                    string r = await refreshAction();
                    valueText.Text = r;
                }
            };

            return button;
        }
        private ControlTemplate GetWindowsDesktopIconTemplate(string text, Brush color, string description)
        {
            FrameworkElementFactory borderFactory = new FrameworkElementFactory(typeof(Border));
            borderFactory.Name = "IconBorder";
            borderFactory.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));
            borderFactory.SetValue(Border.PaddingProperty, new Thickness(4));
            borderFactory.SetValue(Border.BackgroundProperty, color);
            borderFactory.SetValue(Border.BorderThicknessProperty, new Thickness(1));

            FrameworkElementFactory stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel));
            stackPanelFactory.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);
            stackPanelFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            stackPanelFactory.SetValue(Grid.ColumnProperty, 0);

            FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));
            textFactory.SetValue(TextBlock.TextProperty, text);
            textFactory.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
            textFactory.SetValue(TextBlock.FontSizeProperty, 14.0);
            textFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            textFactory.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            textFactory.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Colors.White));
            textFactory.SetValue(TextBlock.PaddingProperty, new Thickness(2, 0, 2, 2));

            FrameworkElementFactory loadingText = new FrameworkElementFactory(typeof(TextBlock));
            // This name must match the "PART_ValueText" lookup in CreateDashboardCard, or the
            // balance is never shown.
            loadingText.Name = "PART_ValueText";
            loadingText.SetValue(TextBlock.TextProperty, "Loading...");
            loadingText.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
            loadingText.SetValue(TextBlock.FontSizeProperty, 16.0);
            loadingText.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            loadingText.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Colors.White));

            FrameworkElementFactory textFactory1 = new FrameworkElementFactory(typeof(TextBlock));
            textFactory1.SetValue(TextBlock.TextProperty, description);
            textFactory1.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Left);
            textFactory1.SetValue(TextBlock.FontSizeProperty, 9.0);
            textFactory1.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            textFactory1.SetValue(TextBlock.ForegroundProperty, new SolidColorBrush(Colors.White));
            textFactory1.SetValue(TextBlock.PaddingProperty, new Thickness(2, 0, 2, 2));

            stackPanelFactory.AppendChild(textFactory);
            stackPanelFactory.AppendChild(loadingText);
            stackPanelFactory.AppendChild(textFactory1);

            borderFactory.AppendChild(stackPanelFactory);
            // The template targets Button and uses the Border as its root; it does not present the
            // button's Content, so the card shows only these three texts.
            return new ControlTemplate(typeof(Button))
            {
                VisualTree = borderFactory
            };
        }
        private void GetBankAndCashAccounts(AccsDashbordUC uc)
        {
            // ROW_NUMBER restarts for each TypeId and counts in name order, so "rn <= 10" keeps
            // the first ten active accounts with GroupId 0 alphabetically per type; cash rows
            // (1005) then come before bank rows (1006).
            string query = @"WITH RankedMasters AS (
    SELECT 
        MstId,
        TypeId,
        Name,
        ROW_NUMBER() OVER (
            PARTITION BY TypeId 
            ORDER BY Name ASC
        ) AS rn
    FROM dbo.mst
    WHERE TypeId IN (1005, 1006)
      AND Inactive = 0
      AND GroupId = 0
)
SELECT MstId, TypeId, Name
FROM RankedMasters
WHERE rn <= 10
ORDER BY TypeId, Name;";

            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            var datatable = getDataBaseResultHelper.GetDataTableByQuery(query);

            if (datatable.Rows.Count > 0)
            {
                for (int i = 0; i < datatable.Rows.Count; i++)
                {
                    string name = datatable.Rows[i]["Name"].ToString();
                    string mstId = datatable.Rows[i]["MstId"].ToString();
                    string typeId = datatable.Rows[i]["TypeId"].ToString();
                    // The index runs across both types, so colors cycle through the list. With 20
                    // colors, row i = 20 gets color 0 again, and bank cards continue the sequence
                    // where cash cards stopped.
                    string color = DashboardColors[(i % DashboardColors.Count)];
                    var type = string.Empty;
                    if (typeId.Equals("1005"))
                    {
                        type = "Cash Account";
                    }
                    else if (typeId.Equals("1006"))
                    {
                        type = "Bank Account";
                    }
                    var c = CreateDashboardCard(name,
                        async () =>
                        {
                            // mstId is declared inside the loop, so each card's closure keeps its
                            // own account id rather than the last one.
                            return await Task.Run(() => CashAndBankAccountsBalance(mstId));
                        },
                        new SolidColorBrush((Color)ColorConverter.ConvertFromString(color)), type);

                    if (typeId.Equals("1005"))
                    {
                        uc.spCashAccounts.Children.Add(c);
                    }
                    else if (typeId.Equals("1006"))
                    {
                        uc.spBankAccounts.Children.Add(c);
                    }
                }
            }
        }
        private string CashAndBankAccountsBalance(string mstId)
        {
            long accountId;
            // A non-numeric id returns "0" without querying. A parsed long is what goes into the
            // IN list.
            if (!long.TryParse(mstId, out accountId))
            {
                return "0";
            }

            // The balance is debit minus credit over ledger rows whose voucher has Status 0. For
            // example, debit 1500 and credit 200.5 give 1299.5, shown as "1299.500 Dr", and -40
            // shows as "40.000 Cr". An account with no matching rows yields no group and no row.
            var qry =
@"
SELECT 
CASE 
   WHEN Balance > 0 THEN CONCAT(CAST(ROUND(Balance, 3) AS DECIMAL(18,3)), ' Dr')
   WHEN Balance < 0 THEN CONCAT(CAST(ROUND(ABS(Balance), 3) AS DECIMAL(18,3)), ' Cr')
    ELSE '0'
END AS Balance
FROM
(
    SELECT SUM(a.debit) - SUM(a.credit) AS Balance, AccountId as AccountId
    FROM dbo.FLedger a
    JOIN dbo.Voucher b ON a.TransId = b.TransId
    WHERE b.Status = 0 and a.Accountid In(" + accountId + @")
	group by a.AccountId
) t;";

            var resltval = new GetDataBaseResultHelper().GetResultFromDB(qry);
            // A null or empty result from the helper is shown as "0".
            if (!string.IsNullOrEmpty(resltval))
            {
                return resltval;
            }
            return "0";
        }
        /// <summary>
        /// Hex color strings parsed with ColorConverter; their order sets the sequence of card
        /// colors.
        /// </summary>
        private List<string> DashboardColors = new List<string>()
        {
            "#1e8706",
            "#2E8B57",
            "#4682B4",
            "#6A5ACD",
            "#FF8C00",
            "#DC143C",
            "#20B2AA",
            "#8B008B",
            "#B8860B",
            "#708090",
            "#FF6347",
            "#3CB371",
            "#7B68EE",
            "#CD5C5C",
            "#008B8B",
            "#9932CC",
            "#556B2F",
            "#FF1493",
            "#00CED1",
            "#A0522D"
        };
    }
}
