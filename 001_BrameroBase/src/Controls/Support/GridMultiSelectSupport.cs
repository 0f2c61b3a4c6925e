namespace Bramero.Base.Controls.Support
{
	/// <summary>
	/// Client script state management for the GalroZaGrid to support GridView RowSelect functionality.
	/// </summary>
	/// <remarks>
	/// Created this class to maintain client script state (javascript) between postbacks for the GalroZaGrid control.
	/// </remarks>
	class GridMultiSelectSupport
	{
		/// <summary>
		/// Hidden field property on the Aspx page which holds the keys (PK) of the selected rows.
		/// </summary>
		public static readonly string GridKeysPropertyName = "gridKeys";

		/// <summary>
		/// Hidden field property on the Aspx page which holds boolean value indicating if only 1 row is selected.
		/// </summary>
		public static readonly string GridHasOnlyOneRowSelectedPropertyName = "gridHasOnlyOneRowSelected";

		/// <summary>
		/// Hidden field property on the Aspx page which holds last selected row index.
		/// </summary>
		public static readonly string GridLastRowIndexPropertyName = "gridLastRowIndex";
	}
}
