/*
 * Shows a white user control with one label, whose designer text is replaced by a LangUCGlobal
 * string when it is constructed.
 */
using System.Drawing.Imaging;
using SelviRio.Plugins.Properties;
using System.Windows.Forms;

namespace SelviRio.Plugins.Admin
{
    public partial class SelviRioInfoPage : UserControl
    {
        public SelviRioInfoPage()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which creates Lbl_Info and sets the
            // designer text that this call overwrites.
            SetLanguage();
        }

        private void SetLanguage()
        {
            Lbl_Info.Text = LangUCGlobal.SelviRioInfoPage_Lbl_Info;
        }
    }
}
