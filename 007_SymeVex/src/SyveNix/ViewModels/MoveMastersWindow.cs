/*
 * Lets the user pick a new parent for a master from a list the caller supplies. The constructor
 * builds the layout and wraps it in a CustomWindow with Move and Cancel buttons. It then focuses
 * the parent combo and subscribes to the OK event. The master name and current parent boxes are
 * public and sit in disabled panels, so they only display values. The OK handler records a result
 * only when the combo shows text; otherwise it shows an error and leaves the dialog open. After
 * the dialog closes, callers read MoveMasterClicked and NewParentBaseMstTreeItem.
 */
namespace SyveNix.ViewModels {
    public class MoveMastersWindow : System.Windows.Window {

        /// <summary>
        /// Stays false unless OK is pressed with a parent chosen, which lets callers tell Move
        /// apart from Cancel.
        /// </summary>
        public bool MoveMasterClicked;
        public TeltaZa.ControlFactory.CustomTextBox txtMasterName;
        public TeltaZa.ControlFactory.CustomTextBox txtCurrentParent;
        private TeltaZa.ControlFactory.CustomComboBox comboNewParent;
        public FI_MessageLib.Default.CustomWindow cwin;
        /// <summary>
        /// Starts as a placeholder item with id 0 and an empty name, so reading it after Cancel
        /// gives that placeholder instead of null.
        /// </summary>
        public BaseMstTreeViewItem NewParentBaseMstTreeItem;

        private FI_MessageLib.Helper.MSGHelper msh;

        public MoveMastersWindow(System.Collections.Generic.List<BaseMstTreeViewItem> mstTreeItemList) {

            NewParentBaseMstTreeItem = new BaseMstTreeViewItem(0, "");

            MoveMasterClicked = false;
            // MainGrid creates comboNewParent, so it must run before the Focus call below.
            System.Windows.Controls.Grid grid = MainGrid( mstTreeItemList);

            cwin = new FI_MessageLib.Default.CustomWindow(grid, "Move", "Cancel", "Move Master");
            cwin.Height = 250;
            cwin.Width = 400;
            
            // Focus goes to the only editable control, so the user can choose straight away.
            comboNewParent.Focus();

            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        private void Cwin__ButtonOkClickEvent(object sender, System.Windows.RoutedEventArgs e) {

            // The check looks at the combo's displayed Text, not at SelectedItem.
            if(string.IsNullOrEmpty(comboNewParent.Text) == false) {

                MoveMasterClicked = true;
                // The as-cast gives null if the selected object is not a BaseMstTreeViewItem.
                NewParentBaseMstTreeItem= comboNewParent.SelectedItem as BaseMstTreeViewItem;
                
                // Both result fields are set before closing, so they are ready when the caller
                // resumes.
                this.Close();
            }
            else {
                // The dialog stays open so the user can still pick a parent.
                msh.MessageBox( CalroVio.Enums.MessageType.Error, "Please Select Parent Master.");
            }
        }

        /// <summary>
        /// Builds three labelled rows stacked vertically. The first two rows are disabled and only
        /// display values. The third binds the combo to the caller's list.
        /// </summary>
        private System.Windows.Controls.Grid MainGrid( System.Collections.Generic.List<BaseMstTreeViewItem> mstTreeItemList) {

            //Master Name
            System.Windows.Controls.StackPanel panelMasterName = new System.Windows.Controls.StackPanel();
            panelMasterName.Margin = new System.Windows.Thickness(20, 25, 10, 5);
            panelMasterName.Orientation = System.Windows.Controls.Orientation.Horizontal;
            // Disabling the panel also disables its children, which makes the text box read-only.
            panelMasterName.IsEnabled = false;

            TeltaZa.ControlFactory.CustomLabel labelMasterName = new TeltaZa.ControlFactory.CustomLabel();
            labelMasterName.Height = 25;
            labelMasterName.Width = 100;
            labelMasterName.Text = "Master Name";

            txtMasterName = new TeltaZa.ControlFactory.CustomTextBox();
            txtMasterName.Height = 25;
            txtMasterName.Width = 200;

            panelMasterName.Children.Add(labelMasterName);
            panelMasterName.Children.Add(txtMasterName);

            //Current Parent
            System.Windows.Controls.StackPanel panelCurrentParent = new System.Windows.Controls.StackPanel();
            panelCurrentParent.Margin = new System.Windows.Thickness(20, 10, 10, 10);
            panelCurrentParent.Orientation = System.Windows.Controls.Orientation.Horizontal;
            panelCurrentParent.IsEnabled = false;

            TeltaZa.ControlFactory.CustomLabel labelCurrentParent = new TeltaZa.ControlFactory.CustomLabel();
            labelCurrentParent.Height = 25;
            labelCurrentParent.Width = 100;
            labelCurrentParent.Text = "Current Parent";

            txtCurrentParent = new TeltaZa.ControlFactory.CustomTextBox();
            txtCurrentParent.Height = 25;
            txtCurrentParent.Width = 200;

            panelCurrentParent.Children.Add(labelCurrentParent);
            panelCurrentParent.Children.Add(txtCurrentParent);

            //New Parent
            System.Windows.Controls.StackPanel panelNewParent = new System.Windows.Controls.StackPanel();
            panelNewParent.Margin = new System.Windows.Thickness(20, 10, 10, 10);
            panelNewParent.Orientation = System.Windows.Controls.Orientation.Horizontal;

            TeltaZa.ControlFactory.CustomLabel labelNewParent = new TeltaZa.ControlFactory.CustomLabel();
            labelNewParent.Height = 25;
            labelNewParent.Width = 100;
            labelNewParent.Text = "New Parent";

            comboNewParent = new TeltaZa.ControlFactory.CustomComboBox();
            comboNewParent.Height = 25;
            comboNewParent.Width = 200;
            // The combo holds the caller's own objects, so the chosen item is one of the entries
            // passed in.
            comboNewParent.ItemsSource = mstTreeItemList;
            // The path resolves BaseData and then Name on each item to produce the text shown.
            comboNewParent.DisplayMemberPath = "BaseData.Name";

            panelNewParent.Children.Add(labelNewParent);
            panelNewParent.Children.Add(comboNewParent);

            //Main layout and main grid
            System.Windows.Controls.StackPanel mainStack = new System.Windows.Controls.StackPanel();
            mainStack.Children.Add(panelMasterName);
            mainStack.Children.Add(panelCurrentParent);
            mainStack.Children.Add(panelNewParent);

            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid {
                Children = { mainStack }
            };
            return grid;
        }
    }
}
