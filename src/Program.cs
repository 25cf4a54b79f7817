/*
 * Starts the WinForms app with a single BalikobotForm, stored in frm1 so other classes can reach
 * it.
 */
using System;
using System.Windows.Forms;

namespace TalneZo
{
    static class Program
    {
        public static BalikobotForm frm1;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frm1 = new BalikobotForm();
            Application.Run(frm1);
        }
    }
}
