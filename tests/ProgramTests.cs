/*
 * Starts Program.Main and, from one timer tick inside its message loop, finds the form named
 * configuration and closes it, which ends Main; the closed window must be disposed.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EMLtoPSTConverter.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainOpensTheConfigurationWindow()
        {
            configuration seen = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Stopped first so the tick runs only once.
                timer.Stop();
                seen = (configuration)Application.OpenForms["configuration"];
                seen.Close();
            };
            timer.Start();
            Program.Main();
            Assert.NotNull(seen);
            Assert.True(seen.IsDisposed);
        }
    }
}
