using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace App
{
    public class BarStyler
    {
        //setting look and feel of application
        public static void ConfigureBar(Bar bar1)
        {
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.AllowRename = true;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.OptionsBar.AllowDelete = false;
        }

    }
}
