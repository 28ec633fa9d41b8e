using System.Drawing;
using System.Windows.Forms;

namespace Dravora
{
    partial class frmLayersManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.treeView = new TreeView();
            this.lblUnits = new Label();
            this.cmbxUnits = new ComboBox();
            this.lblUnitSymbol = new Label();
            this.lblUnitDecimalFormat = new Label();
            this.cmbxUnitDecimalFormat = new ComboBox();
            this.chbxShow0Instances = new CheckBox();
            this.lblIgnore = new Label();
            this.chbxIgnoreInCore = new CheckBox();
            this.chbxIgnoreFunction = new CheckBox();
            this.chbxIgnoreIsStructural = new CheckBox();
            this.chbxIgnoreVariable = new CheckBox();
            this.chbxIgnoreMaterial = new CheckBox();
            this.chbxIgnoreThickness = new CheckBox();
            this.chbxIgnoreWraps = new CheckBox();
            this.lblPrefix = new Label();
            this.txtPrefix = new TextBox();
            this.lblSuffix = new Label();
            this.txtSuffix = new TextBox();
            this.btnSave = new Button();
            this.btnFill = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // treeView
            this.treeView.Location = new Point(12, 12);
            this.treeView.Size = new Size(460, 537);
            this.treeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeView.Name = "treeView";
            // lblUnits
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new Point(490, 15);
            this.lblUnits.Text = "Units:";
            this.lblUnits.Name = "lblUnits";
            // cmbxUnits
            this.cmbxUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxUnits.Location = new Point(590, 12);
            this.cmbxUnits.Size = new Size(130, 21);
            this.cmbxUnits.Name = "cmbxUnits";
            this.cmbxUnits.SelectionChangeCommitted += new System.EventHandler(this.cmbxUnits_SelectionChangeCommitted);
            this.cmbxUnits.Items.AddRange(new object[] { "Decimal feet", "Decimal inches", "Meters", "Decimeters", "Centimeters", "Milimeters" });
            // lblUnitSymbol
            this.lblUnitSymbol.AutoSize = true;
            this.lblUnitSymbol.Location = new Point(726, 15);
            this.lblUnitSymbol.Text = "mm";
            this.lblUnitSymbol.Name = "lblUnitSymbol";
            // lblUnitDecimalFormat
            this.lblUnitDecimalFormat.AutoSize = true;
            this.lblUnitDecimalFormat.Location = new Point(490, 42);
            this.lblUnitDecimalFormat.Text = "Number format:";
            this.lblUnitDecimalFormat.Name = "lblUnitDecimalFormat";
            // cmbxUnitDecimalFormat
            this.cmbxUnitDecimalFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxUnitDecimalFormat.Location = new Point(590, 39);
            this.cmbxUnitDecimalFormat.Size = new Size(130, 21);
            this.cmbxUnitDecimalFormat.Name = "cmbxUnitDecimalFormat";
            this.cmbxUnitDecimalFormat.SelectionChangeCommitted += new System.EventHandler(this.cmbxUnitDecimalFormat_SelectionChangeCommitted);
            this.cmbxUnitDecimalFormat.Items.AddRange(new object[] { "0", "0.0", "0.00", "0.#", "0.##", "0.###" });
            // chbxShow0Instances
            this.chbxShow0Instances.AutoSize = true;
            this.chbxShow0Instances.Location = new Point(490, 70);
            this.chbxShow0Instances.Text = "Show types with 0 instances";
            this.chbxShow0Instances.Name = "chbxShow0Instances";
            this.chbxShow0Instances.CheckedChanged += new System.EventHandler(this.chbxShow0Instances_CheckedChanged);
            // lblIgnore
            this.lblIgnore.AutoSize = true;
            this.lblIgnore.Location = new Point(490, 100);
            this.lblIgnore.Text = "Leave out of EN Type String:";
            this.lblIgnore.Name = "lblIgnore";
            // chbxIgnoreInCore
            this.chbxIgnoreInCore.AutoSize = true;
            this.chbxIgnoreInCore.Location = new Point(500, 122);
            this.chbxIgnoreInCore.Text = "In core";
            this.chbxIgnoreInCore.Name = "chbxIgnoreInCore";
            this.chbxIgnoreInCore.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // chbxIgnoreFunction
            this.chbxIgnoreFunction.AutoSize = true;
            this.chbxIgnoreFunction.Location = new Point(500, 145);
            this.chbxIgnoreFunction.Text = "Function";
            this.chbxIgnoreFunction.Name = "chbxIgnoreFunction";
            this.chbxIgnoreFunction.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // chbxIgnoreIsStructural
            this.chbxIgnoreIsStructural.AutoSize = true;
            this.chbxIgnoreIsStructural.Location = new Point(500, 168);
            this.chbxIgnoreIsStructural.Text = "Structural material";
            this.chbxIgnoreIsStructural.Name = "chbxIgnoreIsStructural";
            this.chbxIgnoreIsStructural.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // chbxIgnoreVariable
            this.chbxIgnoreVariable.AutoSize = true;
            this.chbxIgnoreVariable.Location = new Point(500, 191);
            this.chbxIgnoreVariable.Text = "Variable";
            this.chbxIgnoreVariable.Name = "chbxIgnoreVariable";
            this.chbxIgnoreVariable.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // chbxIgnoreMaterial
            this.chbxIgnoreMaterial.AutoSize = true;
            this.chbxIgnoreMaterial.Location = new Point(500, 214);
            this.chbxIgnoreMaterial.Text = "Material";
            this.chbxIgnoreMaterial.Name = "chbxIgnoreMaterial";
            this.chbxIgnoreMaterial.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // chbxIgnoreThickness
            this.chbxIgnoreThickness.AutoSize = true;
            this.chbxIgnoreThickness.Location = new Point(500, 237);
            this.chbxIgnoreThickness.Text = "Thickness";
            this.chbxIgnoreThickness.Name = "chbxIgnoreThickness";
            this.chbxIgnoreThickness.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // chbxIgnoreWraps
            this.chbxIgnoreWraps.AutoSize = true;
            this.chbxIgnoreWraps.Location = new Point(500, 260);
            this.chbxIgnoreWraps.Text = "Wraps";
            this.chbxIgnoreWraps.Name = "chbxIgnoreWraps";
            this.chbxIgnoreWraps.CheckedChanged += new System.EventHandler(this.Ignore_Changed);
            // lblPrefix
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new Point(490, 296);
            this.lblPrefix.Text = "Prefix:";
            this.lblPrefix.Name = "lblPrefix";
            // txtPrefix
            this.txtPrefix.Location = new Point(590, 293);
            this.txtPrefix.Size = new Size(130, 20);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TextChanged += new System.EventHandler(this.Ignore_Changed);
            // lblSuffix
            this.lblSuffix.AutoSize = true;
            this.lblSuffix.Location = new Point(490, 323);
            this.lblSuffix.Text = "Suffix:";
            this.lblSuffix.Name = "lblSuffix";
            // txtSuffix
            this.txtSuffix.Location = new Point(590, 320);
            this.txtSuffix.Size = new Size(130, 20);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TextChanged += new System.EventHandler(this.Ignore_Changed);
            // btnSave
            this.btnSave.Location = new Point(590, 355);
            this.btnSave.Size = new Size(130, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnFill
            this.btnFill.Anchor = AnchorStyles.Bottom;
            this.btnFill.DialogResult = DialogResult.OK;
            this.btnFill.Location = new Point(490, 526);
            this.btnFill.Size = new Size(130, 23);
            this.btnFill.Text = "Fill Parameters";
            this.btnFill.Name = "btnFill";
            // btnCancel
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(640, 526);
            this.btnCancel.Size = new Size(80, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            // frmLayersManager
            this.AcceptButton = this.btnFill;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(760, 561);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.cmbxUnits);
            this.Controls.Add(this.lblUnitSymbol);
            this.Controls.Add(this.lblUnitDecimalFormat);
            this.Controls.Add(this.cmbxUnitDecimalFormat);
            this.Controls.Add(this.chbxShow0Instances);
            this.Controls.Add(this.lblIgnore);
            this.Controls.Add(this.chbxIgnoreInCore);
            this.Controls.Add(this.chbxIgnoreFunction);
            this.Controls.Add(this.chbxIgnoreIsStructural);
            this.Controls.Add(this.chbxIgnoreVariable);
            this.Controls.Add(this.chbxIgnoreMaterial);
            this.Controls.Add(this.chbxIgnoreThickness);
            this.Controls.Add(this.chbxIgnoreWraps);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.lblSuffix);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnFill);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmLayersManager";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Layers Manager";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public TreeView treeView;
        private Label lblUnits;
        public ComboBox cmbxUnits;
        public Label lblUnitSymbol;
        private Label lblUnitDecimalFormat;
        public ComboBox cmbxUnitDecimalFormat;
        public CheckBox chbxShow0Instances;
        private Label lblIgnore;
        public CheckBox chbxIgnoreInCore;
        public CheckBox chbxIgnoreFunction;
        public CheckBox chbxIgnoreIsStructural;
        public CheckBox chbxIgnoreVariable;
        public CheckBox chbxIgnoreMaterial;
        public CheckBox chbxIgnoreThickness;
        public CheckBox chbxIgnoreWraps;
        private Label lblPrefix;
        public TextBox txtPrefix;
        private Label lblSuffix;
        public TextBox txtSuffix;
        private Button btnSave;
        private Button btnFill;
        private Button btnCancel;
    }
}
