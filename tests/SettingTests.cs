// Windows Forms under Mono does not take two test classes building forms at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LockPDF.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class SettingTests
    {
        internal static CheckBox Box(Control form, string name)
        {
            return (CheckBox) form.Controls.Find(name, true)[0];
        }

        internal static void Click(Control form, string name)
        {
            ((Button) form.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>
        /// Clicks Form1's Setting button and, once the modal dialog is up, hands the dialog to act.
        /// </summary>
        private static void OpenSetting(Form1 form, Action<Setting> act)
        {
            // An assertion that fails inside the tick would not reach the test. It is kept here
            // and rethrown once ShowDialog has returned.
            Exception error = null;
            // PerformClick blocks in ShowDialog, so this timer ticks inside the dialog's modal
            // loop. It polls every 50 ms until the dialog shows.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Setting setting = Application.OpenForms.OfType<Setting>().FirstOrDefault(f => f.Visible);
                    if (setting == null)
                    {
                        return;
                    }
                    // Stopped first so that act runs only once.
                    timer.Stop();
                    try
                    {
                        act(setting);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        // Closing the dialog ends the modal loop. Otherwise the click would never
                        // return.
                        setting.Close();
                    }
                };
                timer.Start();
                // PerformClick does nothing unless the button can be selected, which needs the
                // form shown.
                form.Show();
                Click(form, "buttonSetting");
            }
            if (error != null)
            {
                throw error;
            }
        }

        private static Configuration Saved()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Builds Form1 in a fresh AppDomain on the given .config file, as a restart would, and
        /// returns its boxes' states.
        /// </summary>
        private static string StatesAtStart(string configFile)
        {
            // A fresh domain reads the given config file anew, since configuration is loaded once
            // per AppDomain.
            AppDomain domain = AppDomain.CreateDomain("restart", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configFile,
            });
            try
            {
                // DoCallBack takes a static method. The result comes back as a string because
                // Form1 does not cross domains.
                domain.DoCallBack(StatesOfNewForm1);
                return (string) domain.GetData("states");
            }
            finally
            {
                // Unloading in finally keeps a failed start from leaving the domain loaded.
                AppDomain.Unload(domain);
            }
        }

        private static void StatesOfNewForm1()
        {
            using (Form1 form = new Form1())
            {
                // The output looks like "Unchecked,Checked,Checked".
                AppDomain.CurrentDomain.SetData("states", string.Join(",", form.checkBoxPrint.CheckState, form.checkBoxCopy.CheckState, form.checkBoxReplace.CheckState));
            }
        }

        [Fact]
        public void OkCopiesTheDialogOntoForm1AndTheNextStartShowsIt()
        {
            using (Form1 form = new Form1())
            {
                form.checkBoxPrint.Checked = true;
                form.checkBoxCopy.Checked = false;
                form.checkBoxReplace.Checked = false;
                OpenSetting(form, setting =>
                {
                    // The dialog opens on Form1's states, set just above.
                    Assert.True(Box(setting, "checkBoxPrint2").Checked);
                    Assert.False(Box(setting, "checkBoxCopy2").Checked);
                    Box(setting, "checkBoxPrint2").Checked = false;
                    Box(setting, "checkBoxCopy2").Checked = true;
                    Box(setting, "checkBoxReplace2").Checked = true;
                    Click(setting, "OK");
                });
                Assert.False(form.checkBoxPrint.Checked);
                Assert.True(form.checkBoxCopy.Checked);
                Assert.True(form.checkBoxReplace.Checked);
            }
            Configuration saved = Saved();
            Assert.Equal("Unchecked", saved.AppSettings.Settings["check_state_allowprint"].Value);
            Assert.Equal("Checked", saved.AppSettings.Settings["check_state_allowcopying"].Value);
            // Nine keys are expected: the eight permission boxes plus filereplace.
            Assert.Equal(9, saved.AppSettings.Settings.AllKeys.Count(k => k.StartsWith("check_state_")));
            Assert.Equal("Unchecked,Checked,Checked", StatesAtStart(saved.FilePath));
        }

        [Fact]
        public void CancelChangesNeitherForm1NorTheFile()
        {
            string path = Saved().FilePath;
            // Without an earlier OK the file may not exist, and then null is compared.
            string before = File.Exists(path) ? File.ReadAllText(path) : null;
            using (Form1 form = new Form1())
            {
                form.checkBoxForm.Checked = false;
                OpenSetting(form, setting =>
                {
                    Box(setting, "checkBoxForm2").Checked = true;
                    // "button1" is the dialog's cancel button here.
                    Click(setting, "button1");
                });
                Assert.False(form.checkBoxForm.Checked);
            }
            Assert.Equal(before, File.Exists(path) ? File.ReadAllText(path) : null);
        }

        [Fact]
        public void AnEmptyOrAbsentKeyLeavesTheBoxAsDesigned()
        {
            string path = Path.GetTempFileName();
            // The empty allowprint value and the absent filereplace key both keep their designer
            // Unchecked; allowcopying becomes Checked.
            File.WriteAllText(path, "<configuration><appSettings><add key=\"check_state_allowprint\" value=\"\" /><add key=\"check_state_allowcopying\" value=\"Checked\" /></appSettings></configuration>");
            try
            {
                Assert.Equal("Unchecked,Checked,Unchecked", StatesAtStart(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
