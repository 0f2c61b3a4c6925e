/*
 * Keeps named parameters as the columns of the first row of the first table in a DataSet loaded
 * from XML; GetSource returns the whole DataSet as XML.
 */
using System.Data;

namespace Bramero.Base.BaseClass
{
	public class XMLParameters
	{
		private System.Data.DataSet pDataset;
		public XMLParameters(string XMLSource)
		{
			// Wczytuje z XML
			this.pDataset = new System.Data.DataSet();
			// ReadXml with a string reads from a file path or URL, not from XML text.
			this.pDataset.ReadXml(XMLSource);
		}
		public string GetSource()
		{
			return this.pDataset.GetXml();
		}
		/// <summary>
		/// Returns null when there is no table, no row or no matching column.
		/// </summary>
		public object GetValue(string ParamName)
		{
			// zwraca
			object val = null;
			if (this.pDataset.Tables.Count > 0)
			{
				if (this.pDataset.Tables[0].Rows.Count > 0)
				{
					if (this.pDataset.Tables[0].Columns[ParamName] != null)
					{
						val = this.pDataset.Tables[0].Rows[0][ParamName];
					}
				}
			}
			return val;
		}
		public void SetValue(string ParamName, object val)
		{
			if (this.pDataset.Tables.Count == 0)
			{
				this.pDataset.Tables.Add(new System.Data.DataTable());
			}
			if (this.pDataset.Tables[0].Columns[ParamName] == null)
			{
				// A column added by name alone gets the string type.
				this.pDataset.Tables[0].Columns.Add(ParamName);
			}
			if (this.pDataset.Tables[0].Rows.Count == 0)
			{
				this.pDataset.Tables[0].Rows.Add(this.pDataset.Tables[0].NewRow());
			}
			this.pDataset.Tables[0].Rows[0][ParamName] = val;
		}
	}
}
