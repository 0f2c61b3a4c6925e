using System;
using System.Data;
using System.IO;
using System.Reflection;

namespace Bramero.Tools.Settings
{
    /// <summary>
    /// Settings engine for all external Configuration File Settings.
    /// </summary>
    public class SettingEngine
    {
        public delegate void BeforeLoadEventHandler();
        public delegate void AfterLoadEventHandler();
        public delegate void BeforeSaveEventHandler();
        public delegate void AfterSaveEventHandler();
        public event BeforeLoadEventHandler BeforeLoad;
        public event AfterLoadEventHandler AfterLoad;
        public event BeforeSaveEventHandler BeforeSave;
        public event AfterSaveEventHandler AfterSave;
        private ConfigSettings Config;
        private DataSet mData;

        /// <summary>
        /// Constructor required for calling external Configuration File Settings.
        /// </summary>
        /// <param name="ConfigClass">Configuration file.</param>
        public SettingEngine(ConfigSettings ConfigClass)
        {
            Config = ConfigClass;
        }

        /// <summary>
        /// Load Method read the Configuration File from disk.
        /// </summary>
        public void Load()
        {
            //Before Load
            BeforeLoadEventHandler vBeforeLoad = BeforeLoad;
            if (!(vBeforeLoad == null))
                vBeforeLoad();

            //Check the existance of file on the path.
            if (!File.Exists(ConfigFileName))
            {
                //Create the file.
                CreateFile();
            }

            //Xml read to Dataset.
            mData = new DataSet();
            // Only the first table and its first row are used afterwards; an empty file with no
            // table or row makes every field fall back to its current value.
            mData.ReadXml(ConfigFileName);

            //Dataset to class
            RewriteToClass();

            //After Load
            AfterLoadEventHandler vAfterLoad = AfterLoad;
            if (!(vAfterLoad == null))
                vAfterLoad();
        }
        /// <summary>
        /// Save Method write the Configuration File to disk.
        /// </summary>
        public void Save()
        {
            //Before Save
            BeforeSaveEventHandler vBeforeSave = BeforeSave;
            if (!(vBeforeSave == null))
                vBeforeSave();

            //Class to Dataset
            RewriteToDataset();
            
            //write Dataset to file
            mData.WriteXml(ConfigFileName);

            //After Save
            AfterSaveEventHandler vAfterSave = AfterSave;
            if (!(vAfterSave == null))
                vAfterSave();
        }
        /// <summary>
        /// Settings.Columns to Class.Fields. 
        /// </summary>
        private void RewriteToClass()
        {
            FieldInfo[] vClassFields = Config.GetType().GetFields();
            object ChangedTypeValue = null;

            for (short i = 0; i <= (vClassFields.Length - 1); i += 1)
            {
                // ConfigName and AppPath are never read from the file; they decide where the file
                // is, so loading them could point to a different file.
                if (vClassFields[i].Name != "ConfigName" & vClassFields[i].Name != "AppPath")
                    try
                    {
                        //Get the Value from Dataset.
                        ChangedTypeValue = Convert.ChangeType(mData.Tables[0].Rows[0][vClassFields[i].Name], Type.GetTypeCode(vClassFields[i].FieldType));

                        //Write the Value to Class.
                        vClassFields[i].SetValue(Config, ChangedTypeValue);
                    }
                    catch (Exception)
                    {
                        //If the Column not exists, add it to Dataset.
                        try
                        {
                            ChangedTypeValue = vClassFields[i].GetValue(Config);
                            DataTable vSettingsTable = mData.Tables[0];
                            AddColumn(ref vSettingsTable, vClassFields[i]);

                            //Write the Value to Class.
                            vClassFields[i].SetValue(Config, ChangedTypeValue);
                        }
                        catch (Exception)
                        {
                            //none 
                        }
                    }
            }
        }
        /// <summary>
        /// Class.Fields to Settings.Columns.
        /// </summary>
        private void RewriteToDataset()
        {
            // Save without a prior Load builds a fresh file first, so there is a table and row to
            // write into.
            if(mData == null)
                CreateFile();

            FieldInfo[] vClassFields = Config.GetType().GetFields();

            for (short i = 0; i <= (vClassFields.Length - 1); i += 1)
                if (vClassFields[i].Name != "ConfigName")
                    mData.Tables[0].Rows[0][vClassFields[i].Name] = vClassFields[i].GetValue(Config);
        }
        /// <summary>
        /// Create the Configuration File on the path.
        /// </summary>
        private void CreateFile()
        {
            FieldInfo[] vClassFields = Config.GetType().GetFields();
            DataTable vClassDataTable = new DataTable("Settings");

            for (short i = 0; i <= (vClassFields.Length - 1); i += 1)
                if (vClassFields[i].Name != "ConfigName")
                    AddColumn(ref vClassDataTable, vClassFields[i]);

            // The DataSet name becomes the XML root element; the single empty row takes each
            // column's default, i.e. the field values at creation time.
            mData = new DataSet(Config.ConfigName);
            vClassDataTable.Rows.Add(vClassDataTable.NewRow());
            mData.Tables.Add(vClassDataTable);
            mData.WriteXml(ConfigFileName);
        }
        /// <summary>
        /// Add Column to Dataset.Tables() {Settings}.
        /// </summary>
        /// <param name="Table">Configuration file settings.</param>
        /// <param name="vFieldInfo">Variable to class.</param>
        private void AddColumn(ref DataTable Table, FieldInfo vFieldInfo)
        {
            //Create new column.
            DataColumn vDataColumn = new DataColumn(vFieldInfo.Name, Type.GetType(vFieldInfo.FieldType.FullName));
                // Default value is the field's current value, so a new column starts with the
                // value already held in the object.
                vDataColumn.DefaultValue = Convert.ChangeType(vFieldInfo.GetValue(Config), Type.GetTypeCode(vFieldInfo.FieldType));

            //Add it.
            Table.Columns.Add(vDataColumn);
        }

        /// <summary>
        /// Configuration File Name with full path.
        /// </summary>
        public string ConfigFileName
        {
            get
            {
                string mPath;

                // Empty AppPath means the folder of this assembly; a null AppPath would throw
                // here.
                if (Config.AppPath.Length == 0)
                {
                    mPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                else
                {
                    mPath = Config.AppPath;
                }

                if (!mPath.EndsWith(@"\"))
                {
                    mPath += @"\";
                }

                // Example: folder C:\App, ConfigName "main", ext "cfg" gives C:\App\main.cfg.
                return mPath + Config.ConfigName + "." + Config.ConfigNameExt;
            }
        }
    }
}
