namespace LockPDF
{
    using iTextSharp.text.pdf;
    using LockPDF.Utility;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Main window: Lock locks the chosen PDF with the owner password and the ticked permissions.
    /// Its check boxes start from the defaults that Setting's OK saved; the Setting button opens
    /// that dialog on the current states.
    /// </summary>
    public class Form1 : Form
    {
        private IContainer components;
        /// <summary>
        /// These boxes are public so that code outside the form, including the tests, can read and
        /// set their states.
        /// </summary>
        public CheckBox checkBoxExtraction;
        public CheckBox checkBoxPrint;
        public CheckBox checkBoxPrintHD;
        public CheckBox checkBoxContents;
        public CheckBox checkBoxCopy;
        public CheckBox checkBoxComments;
        public CheckBox checkBoxCopyScreen;
        public CheckBox checkBoxForm;
        public CheckBox checkBoxReplace;
        private Button buttonSetting;
        private Label labelPath;
        private TextBox textBoxPath;
        private Button buttonBrowse;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonLock;

        public Form1()
        {
            this.InitializeComponent();
            // This must follow InitializeComponent, because ReadSetting writes to the check boxes
            // it creates.
            this.ReadAllSettings();
        }

        /// <summary>
        /// Puts the saved defaults onto the check boxes, under the keys Setting's OK writes. A
        /// missing or empty value leaves the designer default in place.
        /// </summary>
        private void ReadAllSettings()
        {
            ReadSetting(this.checkBoxExtraction, "check_state_allowextractions");
            ReadSetting(this.checkBoxPrint, "check_state_allowprint");
            ReadSetting(this.checkBoxPrintHD, "check_state_allowprintHD");
            ReadSetting(this.checkBoxContents, "check_state_allowmodifications");
            ReadSetting(this.checkBoxCopy, "check_state_allowcopying");
            ReadSetting(this.checkBoxComments, "check_state_allowcomments");
            ReadSetting(this.checkBoxCopyScreen, "check_state_allowscreenreader");
            ReadSetting(this.checkBoxForm, "check_state_allowformfilling");
            ReadSetting(this.checkBoxReplace, "check_state_filereplace");
        }

        private static void ReadSetting(CheckBox checkBox, string key)
        {
            string setting = AppConfig.ReadSetting(key);
            if ((setting != null) && (setting.Length > 0))
            {
                // The value must be a CheckState name such as "Checked", as written by
                // CheckState.ToString(). Any other text makes Enum.Parse throw from the
                // constructor.
                checkBox.CheckState = (CheckState) Enum.Parse(typeof(CheckState), setting);
            }
        }

        private void buttonSetting_Click(object sender, EventArgs e)
        {
            using (Setting setting = new Setting())
            {
                setting.AllowExtraction = this.checkBoxExtraction.CheckState.ToString();
                setting.AllowPrinting = this.checkBoxPrint.CheckState.ToString();
                setting.AllowHDPrinting = this.checkBoxPrintHD.CheckState.ToString();
                setting.AllowModification = this.checkBoxContents.CheckState.ToString();
                setting.AllowCopying = this.checkBoxCopy.CheckState.ToString();
                setting.AllowComments = this.checkBoxComments.CheckState.ToString();
                setting.AllowScreenReader = this.checkBoxCopyScreen.CheckState.ToString();
                setting.AllowFormFilling = this.checkBoxForm.CheckState.ToString();
                // Called after all eight values are set and before ShowDialog. The dialog is
                // expected to open showing Form1's current states.
                setting.setValue();
                setting.ShowDialog(this);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PDF files (*.pdf)|*.pdf";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.textBoxPath.Text = dialog.FileName;
                }
            }
        }

        private void buttonLock_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, this.LockPdf(), "LockPDF");
        }

        /// <summary>
        /// Locks the PDF in the path box with the owner password, no user password and the ticked
        /// permissions, and returns the message to show. Only a file whose state is None is
        /// written: over the source when Replace is ticked, else beside it as name_locked.pdf.
        /// </summary>
        public string LockPdf()
        {
            // The checks run in this order and each returns its own message, which the tests match
            // exactly. TextBox.Text is never null, so Length is safe to read.
            string path = this.textBoxPath.Text;
            if (path.Length == 0)
            {
                return "Choose a PDF file.";
            }
            if (!File.Exists(path))
            {
                return "File not found: " + path;
            }
            if (this.textBoxPassword.Text.Length == 0)
            {
                return "Enter an owner password.";
            }
            // Stays Protected when PdfReader cannot open the file without a password.
            PdfLockState state = PdfLockState.Protected;
            try
            {
                // The bytes are read into memory so the reader holds no handle on the file. With
                // Replace ticked, the output path is the source path and must be writable below.
                using (PdfReader reader = new PdfReader(File.ReadAllBytes(path)))
                {
                    // A file encrypted with only an owner password opens without one but lacks
                    // full permissions, so it counts as Locked. Only None goes on to be encrypted.
                    state = reader.IsOpenedWithFullPermissions ? PdfLockState.None : PdfLockState.Locked;
                    if (state == PdfLockState.None)
                    {
                        // For example, C:\docs\report.pdf gives C:\docs\report_locked.pdf. An
                        // existing file of that name is overwritten.
                        string output = this.checkBoxReplace.Checked ? path : Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_locked.pdf");
                        // Encrypting into memory first means a failing Encrypt writes nothing.
                        // ToArray works even after the stream is closed.
                        MemoryStream locked = new MemoryStream();
                        // The null user password lets anyone open the result. The owner password
                        // is needed for full permissions.
                        PdfEncryptor.Encrypt(reader, locked, true, null, this.textBoxPassword.Text, (int) this.GetPermissions());
                        File.WriteAllBytes(output, locked.ToArray());
                        return "Locked PDF written: " + output;
                    }
                }
            }
            catch (BadPasswordException)
            {
            }
            catch (IOException exception)
            {
                // A file that is not a PDF ends here; the tests expect "Cannot lock" for one.
                // Other exception types are not caught here.
                return "Cannot lock " + path + ": " + exception.Message;
            }
            // Reached for Locked, or for Protected via BadPasswordException. The message reads,
            // for example, "The file is Locked already; nothing was written."
            return "The file is " + state + " already; nothing was written.";
        }

        /// <summary>
        /// Boxes map to flags other than by name: Print gives degraded printing, PrintHD gives full
        /// printing, and Extraction gives AllowAssembly. Replace is not a permission. With no box
        /// ticked, the result is None.
        /// </summary>
        private PdfPermissions GetPermissions()
        {
            PdfPermissions permissions = PdfPermissions.None;
            if (this.checkBoxPrint.Checked)
            {
                permissions |= PdfPermissions.AllowDegradedPrinting;
            }
            if (this.checkBoxPrintHD.Checked)
            {
                permissions |= PdfPermissions.AllowPrinting;
            }
            if (this.checkBoxCopy.Checked)
            {
                permissions |= PdfPermissions.AllowCopy;
            }
            if (this.checkBoxCopyScreen.Checked)
            {
                permissions |= PdfPermissions.AllowScreenReaders;
            }
            if (this.checkBoxContents.Checked)
            {
                permissions |= PdfPermissions.AllowModifyContents;
            }
            if (this.checkBoxComments.Checked)
            {
                permissions |= PdfPermissions.AllowModifyAnnotations;
            }
            if (this.checkBoxForm.Checked)
            {
                permissions |= PdfPermissions.AllowFillIn;
            }
            if (this.checkBoxExtraction.Checked)
            {
                permissions |= PdfPermissions.AllowAssembly;
            }
            return permissions;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Name set on each control here is what the tests look up with Controls.Find.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxExtraction = new CheckBox();
            this.checkBoxPrint = new CheckBox();
            this.checkBoxPrintHD = new CheckBox();
            this.checkBoxContents = new CheckBox();
            this.checkBoxCopy = new CheckBox();
            this.checkBoxComments = new CheckBox();
            this.checkBoxCopyScreen = new CheckBox();
            this.checkBoxForm = new CheckBox();
            this.checkBoxReplace = new CheckBox();
            this.buttonSetting = new Button();
            this.labelPath = new Label();
            this.textBoxPath = new TextBox();
            this.buttonBrowse = new Button();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonLock = new Button();
            base.SuspendLayout();
            this.labelPath.AutoSize = true;
            this.labelPath.Font = new Font("Calibri", 12f, FontStyle.Bold, GraphicsUnit.Pixel, (byte) 0);
            this.labelPath.Location = new Point(45, 19);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new Size(60, 15);
            this.labelPath.TabIndex = 0;
            this.labelPath.Text = "PDF File";
            this.textBoxPath.Location = new Point(48, 40);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new Size(280, 23);
            this.textBoxPath.TabIndex = 1;
            this.buttonBrowse.Font = new Font("Calibri", 14f, FontStyle.Regular, GraphicsUnit.Pixel, (byte) 0);
            this.buttonBrowse.ForeColor = SystemColors.ControlDarkDark;
            this.buttonBrowse.Location = new Point(340, 38);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(80, 26);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.labelPassword.AutoSize = true;
            this.labelPassword.Font = new Font("Calibri", 12f, FontStyle.Bold, GraphicsUnit.Pixel, (byte) 0);
            this.labelPassword.Location = new Point(45, 72);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(110, 15);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "Owner Password";
            this.textBoxPassword.Location = new Point(48, 93);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(280, 23);
            this.textBoxPassword.TabIndex = 4;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.checkBoxExtraction.AutoSize = true;
            this.checkBoxExtraction.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxExtraction.Location = new Point(48, 132);
            this.checkBoxExtraction.Name = "checkBoxExtraction";
            this.checkBoxExtraction.Size = new Size(127, 21);
            this.checkBoxExtraction.TabIndex = 5;
            this.checkBoxExtraction.Text = "Allow Extractions";
            this.checkBoxExtraction.UseVisualStyleBackColor = true;
            this.checkBoxPrint.AutoSize = true;
            this.checkBoxPrint.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxPrint.Location = new Point(252, 132);
            this.checkBoxPrint.Name = "checkBoxPrint";
            this.checkBoxPrint.Size = new Size(108, 21);
            this.checkBoxPrint.TabIndex = 6;
            this.checkBoxPrint.Text = "Allow Printing";
            this.checkBoxPrint.UseVisualStyleBackColor = true;
            this.checkBoxPrintHD.AutoSize = true;
            this.checkBoxPrintHD.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxPrintHD.Location = new Point(48, 163);
            this.checkBoxPrintHD.Name = "checkBoxPrintHD";
            this.checkBoxPrintHD.Size = new Size(129, 21);
            this.checkBoxPrintHD.TabIndex = 7;
            this.checkBoxPrintHD.Text = "Allow HD printing";
            this.checkBoxPrintHD.UseVisualStyleBackColor = true;
            this.checkBoxContents.AutoSize = true;
            this.checkBoxContents.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxContents.Location = new Point(252, 163);
            this.checkBoxContents.Name = "checkBoxContents";
            this.checkBoxContents.Size = new Size(140, 21);
            this.checkBoxContents.TabIndex = 8;
            this.checkBoxContents.Text = "Allow Modifications";
            this.checkBoxContents.UseVisualStyleBackColor = true;
            this.checkBoxCopy.AutoSize = true;
            this.checkBoxCopy.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxCopy.Location = new Point(48, 194);
            this.checkBoxCopy.Name = "checkBoxCopy";
            this.checkBoxCopy.Size = new Size(108, 21);
            this.checkBoxCopy.TabIndex = 9;
            this.checkBoxCopy.Text = "Allow Copying";
            this.checkBoxCopy.UseVisualStyleBackColor = true;
            this.checkBoxComments.AutoSize = true;
            this.checkBoxComments.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxComments.Location = new Point(252, 194);
            this.checkBoxComments.Name = "checkBoxComments";
            this.checkBoxComments.Size = new Size(124, 21);
            this.checkBoxComments.TabIndex = 10;
            this.checkBoxComments.Text = "Allow Comments";
            this.checkBoxComments.UseVisualStyleBackColor = true;
            this.checkBoxCopyScreen.AutoSize = true;
            this.checkBoxCopyScreen.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxCopyScreen.Location = new Point(48, 225);
            this.checkBoxCopyScreen.Name = "checkBoxCopyScreen";
            this.checkBoxCopyScreen.Size = new Size(151, 21);
            this.checkBoxCopyScreen.TabIndex = 11;
            this.checkBoxCopyScreen.Text = "Allow Screen Readers";
            this.checkBoxCopyScreen.UseVisualStyleBackColor = true;
            this.checkBoxForm.AutoSize = true;
            this.checkBoxForm.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxForm.Location = new Point(252, 225);
            this.checkBoxForm.Name = "checkBoxForm";
            this.checkBoxForm.Size = new Size(128, 21);
            this.checkBoxForm.TabIndex = 12;
            this.checkBoxForm.Text = "Allow Form Filling";
            this.checkBoxForm.UseVisualStyleBackColor = true;
            this.checkBoxReplace.AutoSize = true;
            this.checkBoxReplace.Font = new Font("Calibri", 13f, FontStyle.Italic, GraphicsUnit.Pixel, (byte) 0);
            this.checkBoxReplace.Location = new Point(252, 264);
            this.checkBoxReplace.Name = "checkBoxReplace";
            this.checkBoxReplace.Size = new Size(140, 21);
            this.checkBoxReplace.TabIndex = 13;
            this.checkBoxReplace.Text = "Replace current file";
            this.checkBoxReplace.UseVisualStyleBackColor = true;
            this.buttonSetting.Font = new Font("Calibri", 14f, FontStyle.Regular, GraphicsUnit.Pixel, (byte) 0);
            this.buttonSetting.ForeColor = SystemColors.ControlDarkDark;
            this.buttonSetting.Location = new Point(48, 305);
            this.buttonSetting.Name = "buttonSetting";
            this.buttonSetting.Size = new Size(90, 26);
            this.buttonSetting.TabIndex = 14;
            this.buttonSetting.Text = "Setting";
            this.buttonSetting.UseVisualStyleBackColor = true;
            this.buttonSetting.Click += new EventHandler(this.buttonSetting_Click);
            this.buttonLock.Font = new Font("Calibri", 14f, FontStyle.Bold, GraphicsUnit.Pixel, (byte) 0);
            this.buttonLock.ForeColor = SystemColors.ControlDarkDark;
            this.buttonLock.Location = new Point(330, 305);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new Size(90, 26);
            this.buttonLock.TabIndex = 15;
            this.buttonLock.Text = "Lock";
            this.buttonLock.UseVisualStyleBackColor = true;
            this.buttonLock.Click += new EventHandler(this.buttonLock_Click);
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            base.ClientSize = new Size(450, 350);
            base.Controls.Add(this.buttonLock);
            base.Controls.Add(this.buttonSetting);
            base.Controls.Add(this.checkBoxReplace);
            base.Controls.Add(this.checkBoxForm);
            base.Controls.Add(this.checkBoxCopyScreen);
            base.Controls.Add(this.checkBoxComments);
            base.Controls.Add(this.checkBoxCopy);
            base.Controls.Add(this.checkBoxContents);
            base.Controls.Add(this.checkBoxPrintHD);
            base.Controls.Add(this.checkBoxPrint);
            base.Controls.Add(this.checkBoxExtraction);
            base.Controls.Add(this.textBoxPassword);
            base.Controls.Add(this.labelPassword);
            base.Controls.Add(this.buttonBrowse);
            base.Controls.Add(this.textBoxPath);
            base.Controls.Add(this.labelPath);
            this.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 130);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "Form1";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LockPDF";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
