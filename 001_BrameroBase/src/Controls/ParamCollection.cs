namespace Bramero.Base.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;

    /// <summary>
    /// Holds named parameters as the columns of a single-row table: Tables[0] holds the names and
    /// types, and Rows[0] holds the values.
    /// </summary>
    public class ParamCollection
    {
        DataSet myDataSet;
        public ParamCollection()
        {
        }
        /// <summary>
        /// Utils per a la construcció de paràmetres a partir d'un XMLs
        /// </summary>
        /// <param name="XMLParams">el string del paràmetre ha d'agafar el format DataSet</param>
        public ParamCollection(DataSet XMLParams)
        {
            myDataSet = XMLParams;
        }

        /// <summary>
        /// Afegeix un paràmetre en forma de columna única per el DataSet
        /// </summary>
        /// <param name="ParamName">Nom únic de paràmetre</param>
        /// <param name="ParamValue">Valor de paràmetre</param>
        /// <param name="DataType">Tipus de paràmetre</param>
        public void AddParam(string ParamName, string ParamValue, string DataType)
        {
            DataColumn _Column;
            if (myDataSet == null)
            {
                myDataSet = new DataSet("Params");
                DataTable _Table = new DataTable("ParamTable");
                myDataSet.Tables.Add(_Table);
            }
            // A supplied DataSet may have no tables, so one is added to make Tables[0] exist.
            if (myDataSet.Tables.Count == 0)
            {
                DataTable _Table = new DataTable("ParamTable");
                myDataSet.Tables.Add(_Table);
            }
            _Column = myDataSet.Tables[0].Columns[ParamName];
            // An existing column keeps its first type, and a later DataType is ignored.
            if (_Column == null)
            {
                // DataType must be a name Type.GetType resolves, such as "System.Int32". Otherwise
                // Type.GetType returns null and the DataColumn constructor throws.
                _Column = new DataColumn(ParamName, System.Type.GetType(DataType));
                myDataSet.Tables[0].Columns.Add(_Column);
            }

            if (myDataSet.Tables[0].Rows.Count == 0)
            {
                DataRow _Row = myDataSet.Tables[0].NewRow();
                myDataSet.Tables[0].Rows.Add(_Row);
            }
            // Empty text is stored as DBNull. Other text is converted to the column type, and text
            // that won't convert throws ArgumentException.
            myDataSet.Tables[0].Rows[0][ParamName] = (ParamValue != "") ? ParamValue : (object)DBNull.Value;
        }

        /// <summary>
        /// Retorna els paràmetres en format XML
        /// </summary>
        public string getXMLParam()
        {
            if (myDataSet != null)
            {
                StringWriter sw = new StringWriter();
                // The schema is written too, so column types survive a reload.
                myDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            } else
                return "";
        }

        /// <summary>
        /// Retorna els parametres en format DataSet
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getParams()
        {
            if (myDataSet != null)
                return myDataSet;
            else
                return new DataSet();
        }

        /// <summary>
        /// Retorna un paràmetre per nom en format string
        /// </summary>
        public string getParam(string ParamName)
        {
            // Any lookup failure returns null, while a DBNull value returns an empty string.
            try
            {
                return myDataSet.Tables[0].Rows[0][ParamName].ToString();
            } catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Retorna els paràmetres en format SQLParameter
        /// </summary>
        public List<SqlParameter> getSQLParameters()
        {
            List<SqlParameter> _Retorn = new List<SqlParameter>();
            // Needs a table with at least one row. Column names become parameter names unchanged.
            foreach (DataColumn _col in myDataSet.Tables[0].Columns)
            {
                _Retorn.Add(new SqlParameter(_col.ColumnName, myDataSet.Tables[0].Rows[0][_col.ColumnName]));
            }
            return _Retorn;
        }



    }

}
