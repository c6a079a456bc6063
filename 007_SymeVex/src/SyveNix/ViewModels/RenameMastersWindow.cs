/*
 * Asks for a new name for a master and shows the current name read-only. The constructor builds
 * the layout and wraps it in a CustomWindow with Rename and Cancel buttons. It then focuses the
 * new-name box and subscribes to OK. OK accepts only a non-empty name that differs from the
 * current one. When accepted, it sets renameClicked and NewName and closes; otherwise it shows an
 * error and stays open.
 */
namespace SyveNix.ViewModels {

    public class RenameMastersWindow : System.Windows.Window {
        /// <summary>
        /// Stays false unless a valid rename is accepted, which lets callers tell Rename apart from
        /// Cancel.
        /// </summary>
        public bool renameClicked;
        /// <summary>
        /// Holds an empty string until a rename is accepted, so it is never null when read.
        /// </summary>
        public string NewName;
        public FI_MessageLib.Default.CustomWindow cwin;
        /// <summary>
        /// Public so the current name can be set from outside; its panel is disabled, so the user
        /// cannot edit it.
        /// </summary>
        public TeltaZa.ControlFactory.CustomTextBox txtCurrentName;

        private TeltaZa.ControlFactory.CustomTextBox txtNewName;

        private FI_MessageLib.Helper.MSGHelper msh;
        public RenameMastersWindow() {

            renameClicked = false;
            NewName = string.Empty;

            // MainGrid creates txtNewName, so it must run before the Focus call.
            System.Windows.Controls.Grid grid = MainGrid();
        
            cwin = new FI_MessageLib.Default.CustomWindow(grid, "Rename", "Cancel", "Rename Master");
            cwin.Height = 200;
            cwin.Width = 400;

            txtNewName.Focus();

            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        
        }

        private void Cwin__ButtonOkClickEvent(object sender, System.Windows.RoutedEventArgs e) {

            // IsNullOrEmpty does not treat whitespace as empty, so a name of spaces passes this
            // check.
            if (string.IsNullOrEmpty(txtNewName.Text)==false) {

                // String inequality is ordinal and case-sensitive: changing "Main" to "main" is
                // accepted, but an exact repeat of "Main" is rejected.
                if(txtCurrentName.Text != txtNewName.Text) {
                    renameClicked = true;
                    NewName = txtNewName.Text;

                    this.Close();
                }
                else {
                    msh.MessageBox( CalroVio.Enums.MessageType.Error, "The given New Name and Current Name are equal.\n Please give the different New Name.");
                }
            }
            else {
                msh.MessageBox( CalroVio.Enums.MessageType.Error, "Please enter New Name.");
            }
        }

        /// <summary>
        /// Builds two labelled rows, current name and new name, stacked vertically inside one grid.
        /// </summary>
        private System.Windows.Controls.Grid MainGrid() {


            System.Windows.Controls.StackPanel panelCurrentName = new System.Windows.Controls.StackPanel();
            panelCurrentName.Margin = new System.Windows.Thickness(20, 25, 10, 5);
            panelCurrentName.Orientation = System.Windows.Controls.Orientation.Horizontal;
            // Disabling the panel also disables its text box, which makes the current name
            // display-only.
            panelCurrentName.IsEnabled = false;

            TeltaZa.ControlFactory.CustomLabel labelCurrentName = new TeltaZa.ControlFactory.CustomLabel();
            labelCurrentName.Height = 25;
            labelCurrentName.Width = 100;
            labelCurrentName.Text = "Current Name";

            txtCurrentName = new TeltaZa.ControlFactory.CustomTextBox();
            txtCurrentName.Height = 25;
            txtCurrentName.Width = 200;

            panelCurrentName.Children.Add(labelCurrentName);
            panelCurrentName.Children.Add(txtCurrentName);

            System.Windows.Controls.StackPanel panelNewName = new System.Windows.Controls.StackPanel();
            panelNewName.Margin = new System.Windows.Thickness(20, 10, 10, 10);
            panelNewName.Orientation = System.Windows.Controls.Orientation.Horizontal;

            TeltaZa.ControlFactory.CustomLabel labelNewName = new TeltaZa.ControlFactory.CustomLabel();
            labelNewName.Height = 25;
            labelNewName.Width = 100;
            labelNewName.Text = "New Name";

            txtNewName = new TeltaZa.ControlFactory.CustomTextBox();
            txtNewName.Height = 25;
            txtNewName.Width = 200;

            panelNewName.Children.Add(labelNewName);
            panelNewName.Children.Add(txtNewName);

            System.Windows.Controls.StackPanel mainStack = new System.Windows.Controls.StackPanel();
            mainStack.Children.Add(panelCurrentName);
            mainStack.Children.Add(panelNewName);

            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid {

                Children = { mainStack }
            };
            return grid;
        }
    }
}
