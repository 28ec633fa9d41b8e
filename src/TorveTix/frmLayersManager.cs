/*
 * Shows the layer-manager options, preset from the saved application settings, and re-raises each
 * control event as a public event for the owning code to handle. The constructor presets raise
 * none of these public events, because nothing can subscribe until the constructor has returned.
 */
using System;
using System.Windows.Forms;

namespace Dravora
{
    public partial class frmLayersManager : Form
    {
        // Raised to TorveTix, which attaches its handlers after the constructor
        public event EventHandler cmbxChanged;
        public event EventHandler cmbxUnitDecimalFormat_ChangeCommitted;
        public event EventHandler chbxShow0Instances_Changed;
        public event EventHandler chbxIgnore_Changed;
        public event EventHandler btnSaved;

        public frmLayersManager()
        {
            InitializeComponent();

            // Start from the saved settings
            Properties.Settings settings = Properties.Settings.Default;
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, which WinForms
            // raises only when the user picks an item, so neither these presets nor later
            // programmatic selections reach cmbxChanged.
            cmbxUnits.SelectedItem              = settings.UNITTYPENAME;
            cmbxUnitDecimalFormat.SelectedItem  = settings.strNumberFormat;
            chbxShow0Instances.Checked          = settings.Show0instances;
            chbxIgnoreInCore.Checked            = settings.IgnoreCore;
            chbxIgnoreFunction.Checked          = settings.IgnoreFunction;
            chbxIgnoreIsStructural.Checked      = settings.IgnoreIsStructural;
            chbxIgnoreVariable.Checked          = settings.IgnoreIsVariable;
            chbxIgnoreMaterial.Checked          = settings.IgnoreMaterial;
            chbxIgnoreThickness.Checked         = settings.IgnoreThickness;
            chbxIgnoreWraps.Checked             = settings.IgnoreWraps;
            txtPrefix.Text                      = settings.PREFIX;
            txtSuffix.Text                      = settings.SUFFIX;
        }

        /// <summary>
        /// Each forwarder passes the control's own sender and args on, so a subscriber can tell
        /// which control fired, and the ?. makes the call do nothing while no handler is attached.
        /// </summary>
        private void cmbxUnits_SelectionChangeCommitted(object sender, EventArgs e) { cmbxChanged?.Invoke(sender, e); }
        private void cmbxUnitDecimalFormat_SelectionChangeCommitted(object sender, EventArgs e) { cmbxUnitDecimalFormat_ChangeCommitted?.Invoke(sender, e); }
        private void chbxShow0Instances_CheckedChanged(object sender, EventArgs e) { chbxShow0Instances_Changed?.Invoke(sender, e); }
        private void Ignore_Changed(object sender, EventArgs e) { chbxIgnore_Changed?.Invoke(sender, e); }
        private void btnSave_Click(object sender, EventArgs e) { btnSaved?.Invoke(sender, e); }
    }
}
