/*
 * Dialog holding eight check boxes for PDF permission choices plus a replace-file option. The
 * constructor builds the controls and then restores each box from a saved app setting through
 * AppConfig.ReadSetting. OK copies every box state onto the matching check box of the owning Form1
 * and saves each state under the same key it is read from, while Cancel only closes. Callers may
 * instead stage eight permission states as text through the write-only properties and then call
 * setValue to apply them.
 */
namespace LockPDF
{
    using LockPDF.Properties;
    using LockPDF.Utility;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Setting : Form
    {
        /// <summary>
        /// Text forms of CheckState values for the eight permission boxes; they reach the check
        /// boxes only when setValue runs.
        /// </summary>
        private string allowextraction;
        private string allowprinting;
        private string allowhdprinting;
        private string allowmodification;
        private string allowcopying;
        private string allowcomments;
        private string allowscreenreader;
        private string allowformfilling;
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Button OK;
        private Button button1;
        private CheckBox checkBoxExtraction1;
        private CheckBox checkBoxPrint2;
        private CheckBox checkBoxPrintHD2;
        private CheckBox checkBoxContents2;
        private CheckBox checkBoxCopy2;
        private CheckBox checkBoxComments2;
        private CheckBox checkBoxCopyScreen2;
        private CheckBox checkBoxForm2;
        private CheckBox checkBoxReplace2;
        private Label label2;
        private Panel panel1;

        /// <summary>
        /// ReadAllSettings must run after InitializeComponent, because it writes to check boxes
        /// that InitializeComponent creates; swapping the calls would hit null fields.
        /// </summary>
        public Setting()
        {
            this.InitializeComponent();
            this.ReadAllSettings();
        }

        /// <summary>
        /// Cancel closes without touching the owner's check boxes or the saved settings.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// For each of nine keys, a null or empty value leaves the box at its designer default;
        /// otherwise the text is parsed by name, e.g. "Checked" becomes CheckState.Checked.
        /// ReadSetting returns "" when the config can't be read, which the Length test also skips.
        /// Text that is neither a CheckState name nor a number makes Enum.Parse throw out of the
        /// constructor.
        /// </summary>
        private void ReadAllSettings()
        {
            string setting = AppConfig.ReadSetting("check_state_allowextractions");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxExtraction1.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowprint");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxPrint2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowprintHD");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxPrintHD2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowmodifications");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxContents2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowcopying");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxCopy2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowcomments");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxComments2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowscreenreader");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxCopyScreen2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            setting = AppConfig.ReadSetting("check_state_allowformfilling");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxForm2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
            // The replace-file state is read here and saved in OK_Click, but setValue has no
            // counterpart for it.
            setting = AppConfig.ReadSetting("check_state_filereplace");
            if ((setting != null) && (setting.Length > 0))
            {
                this.checkBoxReplace2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
        }

        /// <summary>
        /// Owner must be a Form1: a null Owner makes the cast yield null and the next line throw,
        /// and any other owner type throws InvalidCastException. States are pushed to the owner
        /// first and then persisted.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Form1 owner = (Form1) base.Owner;
            owner.checkBoxExtraction.CheckState = this.checkBoxExtraction1.CheckState;
            owner.checkBoxPrint.CheckState = this.checkBoxPrint2.CheckState;
            owner.checkBoxPrintHD.CheckState = this.checkBoxPrintHD2.CheckState;
            owner.checkBoxContents.CheckState = this.checkBoxContents2.CheckState;
            owner.checkBoxCopy.CheckState = this.checkBoxCopy2.CheckState;
            owner.checkBoxComments.CheckState = this.checkBoxComments2.CheckState;
            owner.checkBoxCopyScreen.CheckState = this.checkBoxCopyScreen2.CheckState;
            owner.checkBoxForm.CheckState = this.checkBoxForm2.CheckState;
            owner.checkBoxReplace.CheckState = this.checkBoxReplace2.CheckState;
            // ToString yields the enum name such as "Indeterminate", the form ReadAllSettings
            // parses back; keys must match those in ReadAllSettings exactly or the value is not
            // restored. Each call opens and saves the config file on its own.
            AppConfig.AddUpdateAppSettings("check_state_allowextractions", this.checkBoxExtraction1.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowprint", this.checkBoxPrint2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowprintHD", this.checkBoxPrintHD2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowmodifications", this.checkBoxContents2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowcopying", this.checkBoxCopy2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowcomments", this.checkBoxComments2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowscreenreader", this.checkBoxCopyScreen2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_allowformfilling", this.checkBoxForm2.CheckState.ToString());
            AppConfig.AddUpdateAppSettings("check_state_filereplace", this.checkBoxReplace2.CheckState.ToString());
            base.Close();
        }

        /// <summary>
        /// Write-only setter; the stored text has no effect until setValue is called.
        /// </summary>
        public string AllowExtraction
        {
            set
            {
                this.allowextraction = value;
            }
        }

        public string AllowPrinting
        {
            set
            {
                this.allowprinting = value;
            }
        }

        public string AllowHDPrinting
        {
            set
            {
                this.allowhdprinting = value;
            }
        }

        public string AllowModification
        {
            set
            {
                this.allowmodification = value;
            }
        }

        public string AllowCopying
        {
            set
            {
                this.allowcopying = value;
            }
        }

        public string AllowComments
        {
            set
            {
                this.allowcomments = value;
            }
        }

        public string AllowScreenReader
        {
            set
            {
                this.allowscreenreader = value;
            }
        }

        public string AllowFormFilling
        {
            set
            {
                this.allowformfilling = value;
            }
        }

        /// <summary>
        /// Parses the staged strings into the eight permission boxes, leaving checkBoxReplace2
        /// unchanged. All eight setters must be called first, since a null string makes Enum.Parse
        /// throw; numeric text works too, e.g. "2" gives CheckState.Indeterminate.
        /// </summary>
        public void setValue()
        {
            this.checkBoxExtraction1.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowextraction);
            this.checkBoxPrint2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowprinting);
            this.checkBoxPrintHD2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowhdprinting);
            this.checkBoxCopy2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowcopying);
            this.checkBoxComments2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowcomments);
            this.checkBoxCopyScreen2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowscreenreader);
            this.checkBoxForm2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowformfilling);
            this.checkBoxContents2.CheckState = (CheckState) Enum.Parse(typeof(CheckState), this.allowmodification);
        }

        /// <summary>
        /// Disposes the components container only when disposing is true and it exists, then lets
        /// the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls; pictureBox1 is wrapped in BeginInit/EndInit and the
        /// form in SuspendLayout/ResumeLayout so properties are applied before layout runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Setting));
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.OK = new Button();
            this.button1 = new Button();
            this.checkBoxExtraction1 = new CheckBox();
            this.checkBoxPrint2 = new CheckBox();
            this.checkBoxPrintHD2 = new CheckBox();
            this.checkBoxContents2 = new CheckBox();
            this.checkBoxCopy2 = new CheckBox();
            this.checkBoxComments2 = new CheckBox();
            this.checkBoxCopyScreen2 = new CheckBox();
            this.checkBoxForm2 = new CheckBox();
            this.checkBoxReplace2 = new CheckBox();
            this.label2 = new Label();
            this.panel1 = new Panel();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.pictureBox1.BackgroundImage = Resources.Button;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox1.Location = new Point(0, 173);
            this.pictureBox1.Margin = new Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(450, 93);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 12f, FontStyle.Bold, GraphicsUnit.Pixel, (byte) 0);
            this.label1.Location = new Point(45, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(210, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Allow operation for Owner Password";
            this.OK.FlatAppearance.BorderColor = Color.White;
            this.OK.FlatAppearance.BorderSize = 0;
            this.OK.FlatAppearance.MouseDownBackColor = Color.White;
            this.OK.FlatAppearance.MouseOverBackColor = Color.White;
            this.OK.FlatStyle = FlatStyle.Flat;
            this.OK.Font = new Font("Calibri", 14f, FontStyle.Regular, GraphicsUnit.Pixel, (byte) 0);
            this.OK.ForeColor = SystemColors.ControlDarkDark;
            this.OK.Location = new Point(263, 228);
            this.OK.Name = "OK";
            this.OK.Size = new Size(70, 24);
            this.OK.TabIndex = 2;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);
            this.button1.FlatAppearance.BorderColor = Color.White;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = Color.White;
            this.button1.FlatAppearance.MouseOverBackColor = Color.White;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Calibri", 14f, FontStyle.Regular, GraphicsUnit.Pixel, (byte) 0);
            this.button1.ForeColor = SystemColors.ControlDarkDark;
            this.button1.Location = new Point(350, 228);
            this.button1.Name = "button1";
            this.button1.Size = new Size(70, 24);
            this.button1.TabIndex = 3;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.checkBoxExtraction1.AutoSize = true;
            this.checkBoxExtraction1.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxExtraction1.Location = new Point(48, 46);
            this.checkBoxExtraction1.Name = "checkBoxExtraction1";
            this.checkBoxExtraction1.Size = new Size(127, 21);
            this.checkBoxExtraction1.TabIndex = 4;
            this.checkBoxExtraction1.Text = "Allow Extractions";
            this.checkBoxExtraction1.UseVisualStyleBackColor = true;
            this.checkBoxPrint2.AutoSize = true;
            this.checkBoxPrint2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxPrint2.Location = new Point(252, 46);
            this.checkBoxPrint2.Name = "checkBoxPrint2";
            this.checkBoxPrint2.Size = new Size(108, 21);
            this.checkBoxPrint2.TabIndex = 5;
            this.checkBoxPrint2.Text = "Allow Printing";
            this.checkBoxPrint2.UseVisualStyleBackColor = true;
            this.checkBoxPrintHD2.AutoSize = true;
            this.checkBoxPrintHD2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxPrintHD2.Location = new Point(48, 77);
            this.checkBoxPrintHD2.Name = "checkBoxPrintHD2";
            this.checkBoxPrintHD2.Size = new Size(129, 21);
            this.checkBoxPrintHD2.TabIndex = 6;
            this.checkBoxPrintHD2.Text = "Allow HD printing";
            this.checkBoxPrintHD2.UseVisualStyleBackColor = true;
            this.checkBoxContents2.AutoSize = true;
            this.checkBoxContents2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxContents2.Location = new Point(252, 77);
            this.checkBoxContents2.Name = "checkBoxContents2";
            this.checkBoxContents2.Size = new Size(140, 21);
            this.checkBoxContents2.TabIndex = 7;
            this.checkBoxContents2.Text = "Allow Modifications";
            this.checkBoxContents2.UseVisualStyleBackColor = true;
            this.checkBoxCopy2.AutoSize = true;
            this.checkBoxCopy2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxCopy2.Location = new Point(48, 108);
            this.checkBoxCopy2.Name = "checkBoxCopy2";
            this.checkBoxCopy2.Size = new Size(108, 21);
            this.checkBoxCopy2.TabIndex = 8;
            this.checkBoxCopy2.Text = "Allow Copying";
            this.checkBoxCopy2.UseVisualStyleBackColor = true;
            this.checkBoxComments2.AutoSize = true;
            this.checkBoxComments2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxComments2.Location = new Point(252, 108);
            this.checkBoxComments2.Name = "checkBoxComments2";
            this.checkBoxComments2.Size = new Size(124, 21);
            this.checkBoxComments2.TabIndex = 9;
            this.checkBoxComments2.Text = "Allow Comments";
            this.checkBoxComments2.UseVisualStyleBackColor = true;
            this.checkBoxCopyScreen2.AutoSize = true;
            this.checkBoxCopyScreen2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxCopyScreen2.Location = new Point(48, 139);
            this.checkBoxCopyScreen2.Name = "checkBoxCopyScreen2";
            this.checkBoxCopyScreen2.Size = new Size(151, 21);
            this.checkBoxCopyScreen2.TabIndex = 10;
            this.checkBoxCopyScreen2.Text = "Allow Screen Readers";
            this.checkBoxCopyScreen2.UseVisualStyleBackColor = true;
            this.checkBoxForm2.AutoSize = true;
            this.checkBoxForm2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxForm2.Location = new Point(252, 139);
            this.checkBoxForm2.Name = "checkBoxForm2";
            this.checkBoxForm2.Size = new Size(128, 21);
            this.checkBoxForm2.TabIndex = 11;
            this.checkBoxForm2.Text = "Allow Form Filling";
            this.checkBoxForm2.UseVisualStyleBackColor = true;
            this.checkBoxReplace2.AutoSize = true;
            this.checkBoxReplace2.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxReplace2.Location = new Point(252, 187);
            this.checkBoxReplace2.Name = "checkBoxReplace2";
            this.checkBoxReplace2.Size = new Size(140, 21);
            this.checkBoxReplace2.TabIndex = 12;
            this.checkBoxReplace2.Text = "Replace current file";
            this.checkBoxReplace2.UseVisualStyleBackColor = true;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 14f, FontStyle.Bold, GraphicsUnit.Pixel, (byte) 0);
            this.label2.Location = new Point(132, 187);
            this.label2.Name = "label2";
            this.label2.Size = new Size(101, 18);
            this.label2.TabIndex = 13;
            this.label2.Text = "Replacing File?";
            this.panel1.BackColor = SystemColors.MenuHighlight;
            this.panel1.Location = new Point(103, 174);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(335, 1);
            this.panel1.TabIndex = 14;
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            base.ClientSize = new Size(450, 263);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.checkBoxReplace2);
            base.Controls.Add(this.checkBoxForm2);
            base.Controls.Add(this.checkBoxCopyScreen2);
            base.Controls.Add(this.checkBoxComments2);
            base.Controls.Add(this.checkBoxCopy2);
            base.Controls.Add(this.checkBoxContents2);
            base.Controls.Add(this.checkBoxPrintHD2);
            base.Controls.Add(this.checkBoxPrint2);
            base.Controls.Add(this.checkBoxExtraction1);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.OK);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.pictureBox1);
            this.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 130);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "Setting";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Setting";
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
