/*
 * Keeps configuration values in public instance fields of the runtime type, reached by name
 * through reflection. Loading and saving are handed to a SettingEngine created in the constructor
 * with this instance, and its four no-argument notifications are relayed as this class's own
 * BeforeLoad, AfterLoad, BeforeSave and AfterSave events. BindControl links a control to a field
 * of the same name through a Binder. When a Binder reports a change, the field is written and the
 * optional save button is enabled. Clicking that button saves and disables it again.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Bramero.Tools.Settings
{
    public class ConfigSettings
    {
        private string myConfigName = "";
        private string myConfigNameExt = "cfg";
        private string myAppPath = "";
        private SettingEngine _SettingEngine;
        /// <summary>
        /// Holds one Binder per BindControl call, added without a key, so binding the same control
        /// twice leaves two Binders that both write the field.
        /// </summary>
        private Microsoft.VisualBasic.Collection Controls = new Microsoft.VisualBasic.Collection();
        /// <summary>
        /// The setter detaches this object's handlers from the previous engine before attaching
        /// them to the new one, so a replaced engine can no longer raise events through this
        /// object; Synchronized makes the setter lock on this instance.
        /// </summary>
        private SettingEngine SettingEngine
        {
            get
            {
                return _SettingEngine;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_SettingEngine != null)
                {
                    _SettingEngine.AfterLoad -= SettingEngine_AfterLoad;
                    _SettingEngine.AfterSave -= SettingEngine_AfterSave;
                    _SettingEngine.BeforeLoad -= SettingEngine_BeforeLoad;
                    _SettingEngine.BeforeSave -= SettingEngine_BeforeSave;
                }
                _SettingEngine = value;
                if (_SettingEngine != null)
                {
                    _SettingEngine.AfterLoad += SettingEngine_AfterLoad;
                    _SettingEngine.AfterSave += SettingEngine_AfterSave;
                    _SettingEngine.BeforeLoad += SettingEngine_BeforeLoad;
                    _SettingEngine.BeforeSave += SettingEngine_BeforeSave;
                }
            }
        }

        public delegate void BeforeLoadEventHandler(object sender, System.EventArgs e);
        private BeforeLoadEventHandler BeforeLoadEvent;

        public delegate void AfterLoadEventHandler(object sender, System.EventArgs e);
        private AfterLoadEventHandler AfterLoadEvent;

        public delegate void BeforeSaveEventHandler(object sender, System.EventArgs e);
        private BeforeSaveEventHandler BeforeSaveEvent;

        public delegate void AfterSaveEventHandler(object sender, System.EventArgs e);
        private AfterSaveEventHandler AfterSaveEvent;

        /// <summary>
        /// Each accessor updates the delegate field without a lock: it builds the combined delegate
        /// from a snapshot and stores it only if the field still holds that snapshot. If another
        /// thread changed the field in between, the loop repeats with the newer value.
        /// </summary>
        public event BeforeLoadEventHandler BeforeLoad
        {
            add
            {
                BeforeLoadEventHandler handler = BeforeLoadEvent;
                BeforeLoadEventHandler handler2;
                do
                {
                    handler2 = handler;
                    BeforeLoadEventHandler handler3 =
                    (BeforeLoadEventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref BeforeLoadEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            // Mirrors add, using Delegate.Remove; removing a handler that was never added leaves
            // the list unchanged.
            remove
            {
                BeforeLoadEventHandler handler = BeforeLoadEvent;
                BeforeLoadEventHandler handler2;
                do
                {
                    handler2 = handler;
                    BeforeLoadEventHandler handler3 =
                    (BeforeLoadEventHandler) System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref BeforeLoadEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        public event AfterLoadEventHandler AfterLoad
        {
            add
            {
                AfterLoadEventHandler handler = AfterLoadEvent;
                AfterLoadEventHandler handler2;
                do
                {
                    handler2 = handler;
                    AfterLoadEventHandler handler3 =
                    (AfterLoadEventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref AfterLoadEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                AfterLoadEventHandler handler = AfterLoadEvent;
                AfterLoadEventHandler handler2;
                do
                {
                    handler2 = handler;
                    AfterLoadEventHandler handler3 =
                    (AfterLoadEventHandler) System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref AfterLoadEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        public event BeforeSaveEventHandler BeforeSave
        {
            add
            {
                BeforeSaveEventHandler handler = BeforeSaveEvent;
                BeforeSaveEventHandler handler2;
                do
                {
                    handler2 = handler;
                    BeforeSaveEventHandler handler3 =
                    (BeforeSaveEventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref BeforeSaveEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                BeforeSaveEventHandler handler = BeforeSaveEvent;
                BeforeSaveEventHandler handler2;
                do
                {
                    handler2 = handler;
                    BeforeSaveEventHandler handler3 =
                    (BeforeSaveEventHandler) System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref BeforeSaveEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        public event AfterSaveEventHandler AfterSave
        {
            add
            {
                AfterSaveEventHandler handler = AfterSaveEvent;
                AfterSaveEventHandler handler2;
                do
                {
                    handler2 = handler;
                    AfterSaveEventHandler handler3 =
                    (AfterSaveEventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref AfterSaveEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                AfterSaveEventHandler handler = AfterSaveEvent;
                AfterSaveEventHandler handler2;
                do
                {
                    handler2 = handler;
                    AfterSaveEventHandler handler3 =
                    (AfterSaveEventHandler) System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref AfterSaveEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        /// <summary>
        /// Raises BeforeLoad with the caller's arguments, only if at least one handler is attached.
        /// </summary>
        protected virtual void OnBeforeLoad(System.EventArgs e)
        {
            if (BeforeLoadEvent != null)
                BeforeLoadEvent(this, e);
        }

        protected virtual void OnAfterLoad(System.EventArgs e)
        {
            if (AfterLoadEvent != null)
                AfterLoadEvent(this, e);
        }

        protected virtual void OnBeforeSave(System.EventArgs e)
        {
            if (BeforeSaveEvent != null)
                BeforeSaveEvent(this, e);
        }

        protected virtual void OnAfterSave(System.EventArgs e)
        {
            if (AfterSaveEvent != null)
                AfterSaveEvent(this, e);
        }

        /// <summary>
        /// ConfigName and ConfigNameExt are assigned before the engine is constructed with this
        /// instance, so both are already set when it receives the object.
        /// </summary>
        public ConfigSettings(string vConfigName, string vConfigNameExt = "cfg")
        {
            this.ConfigName = vConfigName;
            this.ConfigNameExt = vConfigNameExt;
            this.SettingEngine = new SettingEngine(this);
        }
        /// <summary>
        /// Delegates to the engine created in the constructor; the engine's BeforeLoad and
        /// AfterLoad notifications come back through the handlers below.
        /// </summary>
        public void Load()
        {
            (this.SettingEngine as SettingEngine).Load();
        }

        public void Save()
        {
            (this.SettingEngine as SettingEngine).Save();
        }

        /// <summary>
        /// The engine's notifications take no arguments, so each relay supplies this object as
        /// sender and a fresh EventArgs.
        /// </summary>
        private void SettingEngine_AfterLoad()
        {
            if (AfterLoadEvent != null)
                AfterLoadEvent(this, new EventArgs());
        }

        private void SettingEngine_AfterSave()
        {
            if (AfterSaveEvent != null)
                AfterSaveEvent(this, new EventArgs());
        }

        private void SettingEngine_BeforeLoad()
        {
            if (BeforeLoadEvent != null)
                BeforeLoadEvent(this, new EventArgs());
        }

        private void SettingEngine_BeforeSave()
        {
            if (BeforeSaveEvent != null)
                BeforeSaveEvent(this, new EventArgs());
        }
        /// <summary>
        /// Only reads the argument despite ref. The button starts disabled, so it becomes clickable
        /// only after a bound value changes; assigning through ButtonSave moves the Click handler
        /// off any previous button.
        /// </summary>
        public void SetButtonSave(ref Button Button)
        {
            ButtonSave = Button;
            ButtonSave.Enabled = false;
        }
        private Button _ButtonSave;
        private Button ButtonSave
        {
            get
            {
                return _ButtonSave;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ButtonSave != null)
                {
                    _ButtonSave.Click -= ButtonSave_Click;
                }
                _ButtonSave = value;
                if (_ButtonSave != null)
                {
                    _ButtonSave.Click += ButtonSave_Click;
                }
            }
        }

        /// <summary>
        /// Saves first and then disables the button, so a disabled button means no bound change has
        /// arrived since the last save made through it.
        /// </summary>
        private void ButtonSave_Click(object sender, System.EventArgs e)
        {
            Save();
            ButtonSave.Enabled = false;
        }

        /// <summary>
        /// Property must name a public instance field of the runtime type; otherwise GetField
        /// returns null and the GetValue call throws. The field's current value is passed as the
        /// Binder indexer argument and the control as the assigned value.
        /// </summary>
        public void BindControl(object Control, string Property)
        {
            Binder oBinder = new Binder();
            oBinder[RuntimeHelpers.GetObjectValue(GetType().GetField(Property).GetValue(this))] = RuntimeHelpers.GetObjectValue(Control);
            oBinder.Property = Property;
            oBinder.ChangeValue += Binder_Changed;
            Controls.Add((object)oBinder, null, null, null);
        }

        /// <summary>
        /// Uses the control's Name, read by late binding, as the field name, so a control named
        /// "Port" binds to a public field named Port.
        /// </summary>
        public void BindControl(object Control)
        {
            BindControl((object)RuntimeHelpers.GetObjectValue(Control), Conversions.ToString(NewLateBinding.LateGet((object) Control, null, "Name", new object[0], null, null, null)));
        }



        /// <summary>
        /// Writes the reported value into the named field; FieldInfo.SetValue throws if the value
        /// cannot be stored in the field's type. The save button is enabled only when one has been
        /// set.
        /// </summary>
        private void Binder_Changed(string Property, object Value)
        {
            GetType().GetField(Property).SetValue((object)this, RuntimeHelpers.GetObjectValue(Value));
            if (!Information.IsNothing((object)this.ButtonSave))
                this.ButtonSave.Enabled = true;
        }

        /// <summary>
        /// Detaching each Binder's handler first means later control changes no longer write fields
        /// or enable the save button; then the collection is emptied.
        /// </summary>
        public void ResetControls()
        {
            IEnumerator enumerator = default;
            try
            {
                enumerator = Controls.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ((Binder)enumerator.Current).ChangeValue -= Binder_Changed;
                }
            }
            finally
            {
                // The VB Collection enumerator may or may not be IDisposable, so it is disposed
                // only when it is.
                if (enumerator is System.IDisposable)
                    (enumerator as System.IDisposable).Dispose();
            }
            Controls.Clear();
        }

        /// <summary>
        /// Assigning null goes through the ButtonSave setter, which detaches the Click handler from
        /// the current button.
        /// </summary>
        public void ResetButtons()
        {
            ButtonSave = null;
        }

        /// <summary>
        /// Plain storage; nothing shown here reads it.
        /// </summary>
        public string AppPath
        {
            get
            {
                return myAppPath;
            }
            set
            {
                myAppPath = value;
            }
        }

        public string ConfigName
        {
            get
            {
                return myConfigName;
            }
            set
            {
                myConfigName = value;
            }
        }

        /// <summary>
        /// Starts as "cfg" from the field initializer, then is overwritten by the constructor
        /// argument, which also defaults to "cfg".
        /// </summary>
        public string ConfigNameExt
        {
            get
            {
                return myConfigNameExt;
            }
            set
            {
                myConfigNameExt = value;
            }
        }
    }
}
