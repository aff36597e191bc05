/*
 * Drives the configuration window as a user would. Each test gets a newly shown window, presses
 * its buttons through Click, and then checks which controls are visible or which message-box texts
 * were collected. Profiles are real keys under the current user's registry. AddProfile adds them
 * and Dispose removes them, so the tests that add none expect no profile to exist there. One test
 * runs this assembly as its own process, whose Main presses the buttons there.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EMLtoPSTConverter.Tests
{
    public class ConfigurationWindowTests : IDisposable
    {
        /// <summary>
        /// The same key RDOSession.Logon lists profiles under, so a subkey here is what the window
        /// finds and logs on to.
        /// </summary>
        const string Profiles = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
        readonly configuration window = new configuration();
        /// <summary>
        /// Topmost key AddProfile had to create, or null when the test added no profile.
        /// </summary>
        string createdKey;
        readonly List<string> messages = new List<string>();

        public ConfigurationWindowTests()
        {
            // Shown first because a control's Visible reads false while its parent form is hidden,
            // which would make every Shown check fail.
            window.Show();
        }

        public void Dispose()
        {
            window.Dispose();
            // Deleting the tree from the topmost created key removes every level the test added
            // and leaves keys that were already there.
            if (createdKey != null)
            {
                Registry.CurrentUser.DeleteSubKeyTree(createdKey);
            }
        }

        [Fact]
        public void CheckProfileFindsTheProfile()
        {
            AddProfile();
            Click("createProfileButton");
            Assert.True(Shown("profileConfiguredLabel"));
            Assert.False(Shown("noProfileLabel"));
        }

        [Fact]
        public void CheckProfileWithoutProfileShowsTheGuide()
        {
            Click("createProfileButton");
            Assert.True(Shown("noProfileLabel"));
            Assert.True(Shown("outlookSource2010"));
            Assert.False(Shown("profileConfiguredLabel"));
        }

        [Fact]
        public void TestProfileLogsOnToTheProfile()
        {
            AddProfile();
            Click("testProfileButton");
            Assert.True(Shown("profileValid"));
            Assert.False(Shown("fixProfileButton"));
        }

        [Fact]
        public void TestProfileWithoutProfileOffersTheFix()
        {
            Click("testProfileButton");
            Assert.True(Shown("profileNotValid"));
            Assert.True(Shown("redemptionSource"));
            Assert.True(Shown("fixProfileLabel"));
            Assert.True(Shown("fixProfileButton"));
        }

        [Fact]
        public void FixProfileWithoutRedemptionSaysSo()
        {
            Click("testProfileButton");
            Click("fixProfileButton");
            Assert.Equal("Redemption.dll could not be registered.", messages.Last());
        }

        // The window registers the Redemption.dll beside the running executable, and in-process that is
        // the test host: this assembly, run as its own process from its folder, presses the buttons.
        [Fact]
        public void FixProfileRegistersRedemption()
        {
            // The first PATH directory holding a regsvr32.exe is where the log of registered paths
            // is read from.
            string stubs = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator).First(dir => File.Exists(Path.Combine(dir, "regsvr32.exe")));
            string log = Path.Combine(stubs, "regsvr32.log");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EMLtoPSTConverter.Tests.exe");
            // Cleared so the log holds only what this run registers; File.Delete does nothing if
            // the file is absent.
            File.Delete(log);
            using (Process child = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                child.WaitForExit();
                // Zero means the child's Main finished without an unhandled exception.
                Assert.Equal(0, child.ExitCode);
            }
            // Exactly one registration is expected, of the Redemption.dll in the test's own output
            // folder.
            Assert.Equal(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Redemption.dll") }, File.ReadAllLines(log));
        }

        /// <summary>
        /// The test button comes first because PerformClick does nothing on a hidden button, and
        /// the fix button only shows after a failed test.
        /// </summary>
        static void Main()
        {
            using (ConfigurationWindowTests test = new ConfigurationWindowTests())
            {
                test.Click("testProfileButton");
                test.Click("fixProfileButton");
            }
        }

        [Fact]
        public void CloseClosesTheWindow()
        {
            Click("closeButton");
            Assert.True(window.IsDisposed);
        }

        // Adds an Outlook profile and keeps the topmost key that did not exist, for Dispose to remove.
        void AddProfile()
        {
            createdKey = Profiles + @"\Outlook";
            // Walks up while the parent is missing: if only CurrentVersion exists, createdKey ends
            // at the Windows Messaging Subsystem key; if Profiles exists, it stays at the Outlook
            // key.
            for (string parent = Parent(createdKey); parent.Length > 0 && Registry.CurrentUser.OpenSubKey(parent) == null; parent = Parent(parent))
            {
                createdKey = parent;
            }
            // CreateSubKey makes all missing levels at once; the returned handle is closed
            // straight away.
            Registry.CurrentUser.CreateSubKey(Profiles + @"\Outlook").Close();
        }

        static string Parent(string key)
        {
            // Text before the last backslash, so A\B\C gives A\B; with no backslash, Max turns -1
            // into 0 and gives an empty string, which ends the AddProfile loop.
            return key.Substring(0, Math.Max(0, key.LastIndexOf('\\')));
        }

        // Presses the button as a user would, and keeps the text of each message box it opens and closes.
        void Click(string button)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
            // loop of a message box that PerformClick is blocked in.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Snapshotted with ToList because closing a form changes OpenForms during the
                // loop; every other open form must declare a private msgbox_text field.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != window).ToList())
                {
                    messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                    open.Close();
                }
            };
            timer.Start();
            ((Button)window.Controls[button]).PerformClick();
            // Disposing stops the timer so it cannot close forms after the click returns.
            timer.Dispose();
        }

        bool Shown(string control)
        {
            // Looks up only direct children of the window by Name.
            return window.Controls[control].Visible;
        }
    }
}
