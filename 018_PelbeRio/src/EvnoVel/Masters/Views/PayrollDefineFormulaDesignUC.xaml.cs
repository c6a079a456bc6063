/*
 * Lets the user build a derived pay formula in a modal window by pressing buttons, keeping two
 * strings in step. The text box shows component names and pressed characters, while baseFormulsStr
 * holds the stored form, with each component written as $$id@@. Every press also appends an entry
 * to arr, and Remove drops the last entry and rebuilds both strings from the rest. For example,
 * pressing component Basic with id 5 and then + gives Basic+ and $$5@@+; Remove then leaves Basic
 * and $$5@@.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using FI_TransDesigner.CustomControls;
using FI_SessionLib.Constants;
using ZenviRex.MastersData;
using CalveRel.Constants;
using FI_MessageLib.Default;
using System.Security.Principal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvnoVel.Masters.Views
{
    /// <summary>
    /// Interaction logic for PayrollDefineFormulaDesignUC.xaml
    /// </summary>
    public partial class PayrollDefineFormulaDesignUC : UserControl
    {
        #region Objects and Variables
        public FMstFeaturesData _configData;
        public PayComponentsMstData _payStructureData;
        public CustomWindow cwin;
        public String baseFormulsStr = string.Empty;
        /// <summary>
        /// One entry per button press, in order, so Remove can rebuild both strings. A component
        /// entry holds "stored form,name", the opened formula "stored form,text"; any other entry
        /// holds the pressed character.
        /// </summary>
        List<string> arr = new List<string>();
        #endregion


        #region Constructor
        /// <summary>
        /// Opens as a modal window, so the constructor does not return until the dialog closes. A
        /// null or empty formula leaves DerivedFormula unchanged. baseFormula is the stored form of
        /// formula, which baseFormulsStr starts from.
        /// </summary>
        public PayrollDefineFormulaDesignUC(string formula, string baseFormula = null)
        {
            InitializeComponent();
            _configData = new FMstFeaturesData(0);
            _payStructureData = new PayComponentsMstData();
            var payComponentList = new TellaDex.Helpers.MstListHelper().GetCommonMstDataList(MstTypeId.PayComponents);
            AddComponentButtons(payComponentList);
            wpFormula.DataContext = _payStructureData;
            if (!string.IsNullOrEmpty(formula))
            {
                _payStructureData.DerivedFormula = formula;
                baseFormulsStr = baseFormula ?? string.Empty;
                // The opened formula becomes a single entry, so one Remove clears all of it at
                // once.
                arr.Add(baseFormulsStr + "," + formula);
            }
            cwin = new CustomWindow(this, "Ok", "Cancel", "DerivedFormula");
            cwin.Width = 800;
            cwin.Height = 470;
            cwin.ShowDialog();
        }
        #endregion

        public void AddComponentButtons(List<CommonMstData> payComponentList)
        {
            // Cleared first so calling this again replaces the buttons rather than adding a second
            // set.
            wpVariables.Children.Clear();
            int width = 0;
            int height = 0;
            var count = payComponentList.Count;
            foreach (CommonMstData item in payComponentList)
            {
                StackPanel sp = new StackPanel();
                sp.Margin = new Thickness(15, 10, 15, 10);
                CustomButton btn = new CustomButton();
                btn.Content = item.Name;
                // The component id kept in Tag is what btn_Click writes into the stored form.
                btn.Tag = item.Id;
                wpVariables.MaxWidth = 350;
                // Nine components or fewer get buttons 80 units wide, ten or more get 50; height
                // is 30 either way.
                if (count <= 9)
                {
                    width = 80;
                    height = 30;
                }
                else
                {
                    width = 50;
                    height = 30;
                }
                btn.Width = width;
                btn.Height = height;
                sp.Children.Add(btn);
                wpVariables.Children.Add(sp);
                btn.Click += new RoutedEventHandler(btn_Click);
            }


        }
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            CustomButton btn = sender as CustomButton;
            string id = string.Empty;
            if (btn.Tag != null)
                id = btn.Tag.ToString();

            // A button with no Tag still adds the markers, giving $$@@ with nothing between them.
            baseFormulsStr = baseFormulsStr + "$$" + id + "@@";

            txtDerivedFormula.Text = txtDerivedFormula.Text + btn.Content.ToString();
            // Stored form and name are joined with a comma so Remove can split them back apart.
            arr.Add("$$" + id + "@@" + "," + btn.Content.ToString());
        }

        private void btn_ClickProcess(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            txtDerivedFormula.Text = txtDerivedFormula.Text + btn.Content.ToString();
            // Characters go into both strings unchanged, so their arr entry is just the character.
            baseFormulsStr += btn.Content.ToString();
            arr.Add(btn.Content.ToString());
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // Both strings are reset and rebuilt from arr, so with nothing left to remove they
            // simply end up empty.
            baseFormulsStr = string.Empty;
            txtDerivedFormula.Text = string.Empty;
            if (arr.Count != 0)
                arr.RemoveAt(arr.Count - 1);
            foreach (var item in arr)
            {
                // Entries containing a comma are component or opened-formula pairs: part 0 goes to
                // the stored form and part 1 to the display, while other entries feed both strings
                // as they are.
                var split = item.Split(',');
                if (split.Count() > 1)
                {
                    txtDerivedFormula.Text += split[1];
                }
                else
                {
                    txtDerivedFormula.Text += item;
                }
                if (split.Count() > 1)
                {
                    baseFormulsStr += split[0];
                }
                else
                {
                    baseFormulsStr += item;
                }
            }
        }

        private void txtDerivedFormula_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
    }
}
