/*
 * Walks the user through checking that Outlook can be driven for conversion, with each button
 * handler running on its own and no order enforced between them. Outlook is detected through its
 * COM ProgID, falling back to the highest numeric Office version found in the registry. The
 * profile check reads the Windows messaging profiles key. The profile test logs on through a
 * Redemption session, and a failure reveals the controls that silently register the Redemption.dll
 * that sits beside the executable.
 */
using Microsoft.Win32;
using Redemption;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EMLtoPSTConverter
{
    public partial class configuration : Form
    {
        /// <summary>
        /// Only testProfileButton_Click assigns this, creating a new session on each click.
        /// </summary>
        RDOSession session;

        public configuration()
        {
            InitializeComponent();
        }


        private bool IsOutlookInstalled()
        {
            // Passing false makes the lookup return null instead of throwing when the ProgID is
            // not registered.
            Type outlookType = Type.GetTypeFromProgID("Outlook.Application", false);
            if (outlookType == null)
            {
                RegistryKey key = null;
                try
                {
                    key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);
                    if (key != null)
                    {
                        // Tracks the highest numeric subkey name; for subkeys "14.0", "16.0" and
                        // "Common", "Common" fails to parse and maxValue ends at 16.
                        double maxValue = 0;
                        double subKeyVersion=0;
                        string[] subKeyNames = key.GetSubKeyNames();
                        foreach (var subKeyName in subKeyNames)
                        {
                            if (Double.TryParse(subKeyName, out subKeyVersion))
                            {
                                if (subKeyVersion > maxValue)
                                {
                                    maxValue = subKeyVersion;
                                }
                            }
                        }
                        key.Close();     
                        if (maxValue != 0)
                        {
                            // For 16.0, ToString gives "16", so the ProgID tried is
                            // "Outlook.Application.16"; Replace turns a comma decimal separator
                            // into a dot.
                            outlookType = Type.GetTypeFromProgID("Outlook.Application." + maxValue.ToString().Replace(",", "."), false);
                        }
                    }
                }
                catch
                {
                    // Any registry error is swallowed here, so outlookType stays null and the
                    // method reports false.
                    if (key != null)
                    {
                        key.Close();
                    }
                }
            }
            // True only if a COM type was found; Outlook itself is never started here.
            return (outlookType != null);
        }


        private void checkOutlookButton_Click(object sender, EventArgs e)
        {
            if (!IsOutlookInstalled())
            {
                MessageBox.Show("Microsoft Outlook is not installed in your system.");
                outlookError.Visible = true;
            }
            else
            {
                MessageBox.Show("Microsoft Outlook is installed in your system.");
                outlookValid.Visible = true;
            }
        }

        private void testProfileButton_Click(object sender, EventArgs e)
        {
            try
            {
                session = new RDOSession();
                // Logs on with no profile name, no dialog and a new session.
                session.Logon(Type.Missing, Type.Missing, false, true, Type.Missing, false);
                if (session.LoggedOn)
                {
                    MessageBox.Show("Your profile is configured.");
                    profileValid.Visible = true;
                }
                else
                {
                    MessageBox.Show("It appears that you profile is not correctly configured.");
                    profileNotValid.Visible = true;
                    redemptionSource.Visible = true;
                    fixProfileLabel.Visible = true;
                    fixProfileButton.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("It appears that you profile is not correctly configured.");
                profileNotValid.Visible = true;
                redemptionSource.Visible = true;
                fixProfileLabel.Visible = true;
                fixProfileButton.Visible = true;
            }
        }
        public static bool Registar_Dlls(string filePath)
        {
            try
            {
                // Quotes the path so spaces survive, and /s keeps regsvr32 from showing its own
                // dialogs.
                string arguments = "/s \"" + filePath + "\"";
                Process p = new Process();
                p.StartInfo.FileName = @"regsvr32.exe";
                p.StartInfo.Arguments = arguments;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // Blocks the calling thread, here the UI thread, until regsvr32 exits.
                p.WaitForExit();
                // Success means exit code zero.
                bool registered = p.ExitCode == 0;
                p.Close();
                return registered;
            }
            catch (Exception ex)
            {
                // Reached when the process cannot start, for example if regsvr32.exe is not found,
                // and returns false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private void fixProfileButton_Click(object sender, EventArgs e)
        {
            // Expects Redemption.dll in the same folder as the running executable.
            string pathToCopy = Path.GetDirectoryName(Application.ExecutablePath); 
            string fileName = "Redemption.dll";
            string fullPathToCopyFile = Path.Combine(pathToCopy, fileName);
            if (Registar_Dlls(fullPathToCopyFile))
            {
                MessageBox.Show("Your profile is configured.");
            }
            else
            {
                MessageBox.Show("Redemption.dll could not be registered.");
            }
        }

        public  bool IsOutlookProfileConfigured()
        {
            RegistryKey WinMsgRegKey = Registry.CurrentUser;
            // OpenSubKey returns null when the key is absent, which is treated as no profile.
            RegistryKey subMessagingKey =WinMsgRegKey.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles");
            if (subMessagingKey == null)
            {
                MessageBox.Show("Your Microsoft Outlook profile is not configured."); 
                noProfileLabel.Visible = true;
                outlookSource2010.Visible = true;

                return false;
            }
            else
            {
                // Any subkey counts as a configured profile; the subkey names and contents are not
                // inspected.
                if (subMessagingKey.SubKeyCount > 0)
                {
                    MessageBox.Show("Your Microsoft Outlook profile is configured.");
                    profileConfiguredLabel.Visible = true;

                    return true;
                }
                else
                {

                    MessageBox.Show("Your Microsoft Outlook profile is not configured.");
                    noProfileLabel.Visible = true;
                    outlookSource2010.Visible = true;

                    return false;
                }
            }
       }

        private void createProfileButton_Click(object sender, EventArgs e)
        {
            // The return value is discarded because the method already updates the labels and
            // shows a message.
            IsOutlookProfileConfigured();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void outlookSource2010_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the same address shown in the link label with the system's default handler.
            System.Diagnostics.Process.Start("http://download.microsoft.com/documents/uk/office/howto/How_to_open_an_Outlook_.pst_file_no_link.pdf");
        }

        private void redemptionSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address shown in the link label with the default handler.
            System.Diagnostics.Process.Start("https://sourceforge.net/projects/dimastr/files/");
        }
    }
}
