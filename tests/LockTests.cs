namespace LockPDF.Tests
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Xunit;

    public class LockTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string source;
        private readonly string output;

        public LockTests()
        {
            Directory.CreateDirectory(this.folder);
            this.source = Path.Combine(this.folder, "report.pdf");
            this.output = Path.Combine(this.folder, "report_locked.pdf");
            using (FileStream stream = new FileStream(this.source, FileMode.Create))
            {
                Document document = new Document();
                PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new Paragraph("Hello"));
                document.Close();
            }
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>Form1 with every box clear but those named, and the path and password typed in.</summary>
        private static Form1 Form(string path, string password, params string[] ticked)
        {
            // A new Form1 loads the saved defaults, so every box is reset below. This keeps saved
            // settings from changing a test's result.
            Form1 form = new Form1();
            foreach (CheckBox box in form.Controls.OfType<CheckBox>())
            {
                box.Checked = ticked.Contains(box.Name);
            }
            // The text boxes are private, so they are reached by name.
            form.Controls.Find("textBoxPath", true)[0].Text = path;
            form.Controls.Find("textBoxPassword", true)[0].Text = password;
            return form;
        }

        private string Lock(string path, string password, params string[] ticked)
        {
            using (Form1 form = Form(path, password, ticked))
            {
                return form.LockPdf();
            }
        }

        [Fact]
        public void LockWritesANewFileWithExactlyTheTickedPermissions()
        {
            byte[] before = File.ReadAllBytes(this.source);
            string message = this.Lock(this.source, "owner", "checkBoxPrintHD", "checkBoxCopy", "checkBoxForm", "checkBoxExtraction");
            Assert.Contains(this.output, message);
            // With Replace clear, the source must stay byte-for-byte unchanged.
            Assert.Equal(before, File.ReadAllBytes(this.source));
            using (PdfReader reader = new PdfReader(this.output))
            {
                Assert.True(reader.IsEncrypted());
                Assert.False(reader.IsOpenedWithFullPermissions);
                PdfPermissions expected = PdfPermissions.AllowPrinting | PdfPermissions.AllowCopy | PdfPermissions.AllowFillIn | PdfPermissions.AllowAssembly;
                // Masking with All drops the reserved bits that PDF encryption sets in the
                // permission value, leaving only the flags compared.
                Assert.Equal(expected, (PdfPermissions) reader.Permissions & PdfPermissions.All);
            }
            using (PdfReader reader = new PdfReader(this.output, Encoding.ASCII.GetBytes("owner")))
            {
                Assert.True(reader.IsOpenedWithFullPermissions);
            }
        }

        [Fact]
        public void ReplaceOverwritesTheSourceAndALockedFileIsRefused()
        {
            this.Lock(this.source, "owner", "checkBoxReplace", "checkBoxPrint");
            Assert.False(File.Exists(this.output));
            byte[] locked = File.ReadAllBytes(this.source);
            using (PdfReader reader = new PdfReader(locked))
            {
                Assert.Equal(PdfPermissions.AllowDegradedPrinting, (PdfPermissions) reader.Permissions & PdfPermissions.All);
            }
            // A second lock on the already locked file is refused, and the source keeps its bytes.
            Assert.Contains("Locked", this.Lock(this.source, "owner", "checkBoxReplace"));
            Assert.Equal(locked, File.ReadAllBytes(this.source));
        }

        [Fact]
        public void AFileThatNeedsAPasswordToOpenIsRefused()
        {
            using (PdfReader reader = new PdfReader(this.source))
            using (FileStream stream = new FileStream(this.output, FileMode.Create))
            {
                // A user password makes PdfReader without a password throw BadPasswordException,
                // so LockPdf reports Protected.
                PdfEncryptor.Encrypt(reader, stream, true, "user", "owner", 0);
            }
            byte[] before = File.ReadAllBytes(this.output);
            Assert.Contains("Protected", this.Lock(this.output, "owner", "checkBoxReplace"));
            Assert.Equal(before, File.ReadAllBytes(this.output));
        }

        [Fact]
        public void BadInputGivesAMessageAndWritesNothing()
        {
            string text = Path.Combine(this.folder, "notes.pdf");
            File.WriteAllText(text, "not a pdf");
            Assert.Equal("Choose a PDF file.", this.Lock("", "owner"));
            Assert.StartsWith("File not found", this.Lock(Path.Combine(this.folder, "missing.pdf"), "owner"));
            Assert.Equal("Enter an owner password.", this.Lock(this.source, ""));
            Assert.StartsWith("Cannot lock", this.Lock(text, "owner"));
            // Only the two files made here remain, so no bad input wrote an output file.
            Assert.Equal(new[] { text, this.source }, Directory.GetFiles(this.folder).OrderBy(f => f));
        }
    }
}
