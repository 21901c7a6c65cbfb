/*
 * Applies one fixed set of options to a DevExpress bar: it takes a whole row and wraps items onto
 * several lines, and users may rename it but not close, delete or customize it.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace App
{
    public class BarStyler
    {
        //setting look and feel of application
        public static void ConfigureBar(Bar bar)
        {
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.AllowRename = true;
            bar.OptionsBar.DisableClose = true;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.MultiLine = true;
            bar.OptionsBar.UseWholeRow = true;
            bar.OptionsBar.AllowDelete = false;
        }

    }
}
