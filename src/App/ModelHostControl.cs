/*
 * A DevExpress user control that keeps the App2.Project it shows in a protected field, which
 * subclasses can read directly and the virtual ActiveModel property exposes.
 */
using System.Windows.Forms;

namespace App
{
    public partial class ModelHostControl : DevExpress.XtraEditors.XtraUserControl
    {
        protected App2.Project Model;

        public ModelHostControl()
        {
            InitializeComponent();
        }

        public virtual App2.Project ActiveModel
        {
            get
            {
                return Model;
            }
            set
            {
                Model = value;
            }
        }
    }
}
