/*
 * Saves a ConfigSettings subclass to its file, reloads it, then binds Windows Forms controls to
 * it. One instance saves and a second instance with the same config name and AppPath loads. The
 * only link between the two is the file "trial.cfg" in that folder. The shared vEvents string
 * records the save and load events in the order they fire. The loaded instance is then bound to a
 * TextBox by the control's Name and to a CheckBox by an explicit field name, and both directions
 * of the binding are checked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Bramero.Tools.Settings;
using Xunit;

namespace Bramero.Tests
{
    public class TrialSettings : ConfigSettings
    {
        public string Title = "start";
        public long Timeout = 30;
        public bool Enabled = false;

        /// <summary>
        /// The second base argument is the file extension, which is why the file read below is
        /// "trial.cfg".
        /// </summary>
        public TrialSettings(string vConfigName) : base(vConfigName, "cfg") { }
    }

    [Collection("WinForms")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsFileSavesLoadsAndBindsControls()
        {
            string vFolder = Tools.NewFolder();
            TrialSettings vSaved = new TrialSettings("trial") { AppPath = vFolder };
            string vEvents = "";
            vSaved.BeforeSave += (s, e) => vEvents += "BS,";
            vSaved.AfterSave += (s, e) => vEvents += "AS,";
            vSaved.Title = "Zażółć";
            vSaved.Timeout = 90;
            vSaved.Enabled = true;
            vSaved.Save();

            TrialSettings vLoaded = new TrialSettings("trial") { AppPath = vFolder };
            vLoaded.BeforeLoad += (s, e) => vEvents += "BL,";
            vLoaded.AfterLoad += (s, e) => vEvents += "AL,";
            vLoaded.Load();
            Assert.Equal("BS,AS,BL,AL,", vEvents);
            Assert.Equal("Zażółć", vLoaded.Title);
            Assert.Equal(90L, vLoaded.Timeout);
            Assert.True(vLoaded.Enabled);
            Assert.Contains("<Timeout>90</Timeout>", File.ReadAllText(Path.Combine(vFolder, "trial.cfg")));

            // BindControl without a field name is expected to pair the control with the field its
            // Name gives, here Timeout, and to copy 90 into Text at once.
            TextBox Timeout = new TextBox { Name = "Timeout" };
            CheckBox vCheck = new CheckBox();
            vLoaded.BindControl(Timeout);
            vLoaded.BindControl(vCheck, "Enabled");
            Assert.Equal("90", Timeout.Text);
            Assert.True(vCheck.Checked);
            Timeout.Text = "120";
            vCheck.Checked = false;
            Assert.Equal(120L, vLoaded.Timeout);
            Assert.False(vLoaded.Enabled);
            // A text that is no value of the field's type leaves the field as it was.
            Timeout.Text = "12x";
            Assert.Equal(120L, vLoaded.Timeout);
        }
    }
}
