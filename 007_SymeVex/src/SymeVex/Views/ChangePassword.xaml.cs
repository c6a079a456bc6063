/*
 * Lets a logged-in user change their password. The OK handler first checks the entered old
 * password against the one held in LoginUserSession. It then requires non-empty, matching new and
 * confirm entries and runs ValidatePassword before building an XML request for the SetPassword
 * transaction. Only when that data call returns an empty string does it record a history entry,
 * store the new password in the session and clear the three boxes. Each failed check shows one
 * message and stops, so the user sees only the first problem found.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System;
using System.Windows;
using System.Windows.Controls;
using FI_MessageLib.Helper;
using BelveLin.Helpers;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for ChangePassword.xaml
    /// </summary>
    public partial class ChangePassword : UserControl
    {
        #region Declaration

        DataConnHelper dch;
        MSGHelper msh;

        #endregion Declaration

        /// <summary>
        /// Both helpers are created once here and reused by every click, so the handlers depend on
        /// the constructor having run.
        /// </summary>
        public ChangePassword()
        {
            InitializeComponent();

            dch = new DataConnHelper();
            msh = new MSGHelper();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The check uses the session's stored password, which is overwritten after a
            // successful change, so a second change in the same session must enter the newer
            // password as the old one.
            string OldPassword = LoginUserSession._userPassword;
            if (!string.IsNullOrEmpty(txtOldPassword.Text))
            {
                if (OldPassword.Equals(txtOldPassword.Text))
                {
                    if (!string.IsNullOrEmpty(txtNewPassword.Text))
                    {
                        if (!string.IsNullOrEmpty(txtConfirmPassword.Text))
                        {
                            // string.Equals compares ordinally and case-sensitively, so "Abc" and
                            // "abc" count as different.
                            if (txtNewPassword.Text.Equals(txtConfirmPassword.Text))
                            {
                                if (ValidatePassword())
                                {
                                    // The request takes the user id from
                                    // LoginUserSessionForDataLib rather than LoginUserSession and
                                    // sends it as one MstData element with UserId and UserPassword
                                    // attributes.
                                    XElement elem = new XElement("Mst", new XElement("MstData", new XAttribute("UserId", LoginUserSessionForDataLib._userId), new XAttribute("UserPassword", txtNewPassword.Text)));

                                    string rtnStr = string.Empty;
                                    rtnStr = dch.GetResultFromDataBase(OldSPNames.spSydarexMstTransaction.ToString(), elem, OldTransTypes.SetPassword.ToString());
                                    // Only an empty return leads to the history save, session
                                    // update and clearing. Any other string skips all of these,
                                    // shows no message, and leaves the boxes filled.
                                    if (string.IsNullOrEmpty(rtnStr))
                                    {
                                        MstListHelper mlh = new MstListHelper();
                                        XElement historyElem = new XElement("Mst", new XElement("MstData", new XAttribute("UserId", LoginUserSessionForDataLib._userId)));
                                        // The history record holds only the user id and is keyed
                                        // by the ChangePassword menu item converted to int.
                                        mlh.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.ChangePassword), historyElem, "");

                                        LoginUserSession._userPassword = txtNewPassword.Text;

                                        msh.MessageBox(MessageType.Error, "Password changed Successfully.");
                                        ClearingValues();
                                    }
                                }
                                else
                                {
                                    txtNewPassword.Focus();
                                }
                            }
                            else
                            {
                                msh.MessageBox(MessageType.Error, "New Password and Conform Password must be same.");
                            }
                        }
                        else
                        {
                            msh.MessageBox(MessageType.Error, "Conform password should not be empty.");
                            txtConfirmPassword.Focus();
                        }
                    }
                    else
                    {
                        msh.MessageBox(MessageType.Error, "New password should not be empty.");
                        txtNewPassword.Focus();
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Error, "Entered Old Password is wrong.");
                }
            }
            else
            {
                msh.MessageBox(MessageType.Error, "Old Password should not be empty.");
                txtOldPassword.Focus();
            }
        }

        /// <summary>
        /// Returns true only if the new password passes every rule. The checks run in a fixed order
        /// and stop at the first failure, each with its own message. For example, "abc" fails the
        /// upper-case check before length is ever tested, while "Abcdefg1!" (9 characters, with a
        /// lower, an upper, a digit and a symbol) passes.
        /// </summary>
        private bool ValidatePassword()
        {
            string inputPass = txtNewPassword.Text;
            if (string.IsNullOrWhiteSpace(inputPass))
            {
                msh.MessageBox(MessageType.Error, "New Password should not be empty");
                return false;
            }

            Regex nums = new Regex(@"[0-9]+");
            Regex upper = new Regex(@"[A-Z]+");
            // The pattern is anchored, so the whole text must be 8 to 16 characters long; a
            // 17-character entry fails here even if every other rule holds.
            Regex minMaxChars = new Regex(@"^.{8,16}$");
            Regex lower = new Regex(@"[a-z]+");
            // Matches any single character from the listed symbols. The hyphen sits last in the
            // set, so it is taken literally rather than as a range.
            Regex upperlower = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");

            if (!lower.IsMatch(inputPass))
            {
                msh.MessageBox(MessageType.Error, "New Password should contain at least one lower case letter.");
                return false;
            }
            else if (!upper.IsMatch(inputPass))
            {
                msh.MessageBox(MessageType.Error, "New Password should contain at least one upper case letter.");
                return false;
            }
            else if (!minMaxChars.IsMatch(inputPass))
            {
                msh.MessageBox(MessageType.Error, "New Password should not be less than 8 or greater than 16 characters.");
                return false;
            }
            else if (!nums.IsMatch(inputPass))
            {
                msh.MessageBox(MessageType.Error, "New Password should contain at least one numeric value.");
                return false;
            }
            else if (!upperlower.IsMatch(inputPass))
            {
                msh.MessageBox(MessageType.Error, "New Password should contain at least one special case character.");
                return false;
            }
            else
            {
                return true;
            }
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            ClearingValues();
        }

        /// <summary>
        /// Empties all three boxes. It is called after a successful change and by the Reset button.
        /// </summary>
        private void ClearingValues()
        {
            txtOldPassword.Text = string.Empty;
            txtNewPassword.Text = string.Empty;
            txtConfirmPassword.Text = string.Empty;
        }
    }
}
