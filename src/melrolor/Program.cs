/*
 * Starts the WinForms message loop with frmMain as the main form.
 */
using System;
using System.Windows.Forms;

namespace melrolor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
