/*
 * Runs the configuration window as the application's main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace EMLtoPSTConverter
{
    static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.Run(new configuration());
        }
    }
}
