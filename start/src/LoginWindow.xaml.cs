using System.Windows;
using CalroVio.Enums;
using FI_SessionLib.Constants;

namespace ERPStart
{
    /// <summary>
    /// Takes the user name and password into the session, where the login procedure reads them.
    /// Cancel closes it with no result.
    /// </summary>
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            LoginUserSessionForDataLib._userName = txtUserName.Text;
            LoginUserSession._userPassword = txtPassword.Password;
            DialogResult = true;
        }
    }
}
