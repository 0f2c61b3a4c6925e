using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Bramero.Tests
{
    /// <summary>
    /// Plays a person at the screen: runs an action that opens modal windows; one timer hands the
    /// open dialog to the next step, another reads and closes each message box. Two timers, as a
    /// timer does not tick again while its own handler waits in a message box.
    /// </summary>
    public static class WinFormsScript
    {
        public static string Run(Action vAction, params Action<Form>[] vSteps)
        {
            List<string> vBoxes = new List<string>();
            int vStep = 0;
            using (Timer vBoxTimer = new Timer { Interval = 150 })
            using (Timer vStepTimer = new Timer { Interval = 200 })
            {
                vBoxTimer.Tick += (s, e) =>
                {
                    foreach (Form vBox in Application.OpenForms.Cast<Form>().Where(f => f.Visible && IsBox(f)).ToArray())
                    {
                        vBoxes.Add(string.Join(" ", vBox.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(vBox))) + " " + vBox.Text);
                        vBox.Close();
                    }
                };
                vStepTimer.Tick += (s, e) =>
                {
                    Form vDialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !IsBox(f));
                    if (vDialog != null && vStep < vSteps.Length)
                        vSteps[vStep++](vDialog);
                };
                vBoxTimer.Start();
                vStepTimer.Start();
                vAction();
            }
            return string.Join("\n", vBoxes);
        }

        private static bool IsBox(Form vForm)
        {
            return vForm.GetType().Name.Contains("MessageBox");
        }
    }
}
