using System;
using System.Windows.Forms;

namespace Bramero.Tools.Settings
{
    /// <summary>
    /// Ties one settings field to a WinForms control: the indexer puts the field value into the
    /// control, and each edit raises ChangeValue with the control's value in the field's type.
    /// </summary>
    public class Binder
    {
        public delegate void ChangeValueEventHandler(string Property, object Value);
        public event ChangeValueEventHandler ChangeValue;
        public string Property;
        private Type mValueType;
        private System.Windows.Forms.Control mControl;

        public object this[object FieldValue]
        {
            set
            {
                mValueType = FieldValue == null ? typeof(string) : FieldValue.GetType();
                mControl = (System.Windows.Forms.Control)value;
                if (mControl is CheckBox)
                {
                    ((CheckBox)mControl).Checked = Convert.ToBoolean(FieldValue);
                    ((CheckBox)mControl).CheckedChanged += Control_Changed;
                }
                else
                {
                    mControl.Text = Convert.ToString(FieldValue);
                    mControl.TextChanged += Control_Changed;
                }
            }
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            object vValue;
            try
            {
                vValue = mControl is CheckBox ? ((CheckBox)mControl).Checked : Convert.ChangeType(mControl.Text, mValueType);
            }
            catch (FormatException)
            {
                // A half-typed number is not a value of the field's type yet.
                return;
            }
            catch (OverflowException)
            {
                return;
            }
            ChangeValue?.Invoke(Property, vValue);
        }
    }
}
