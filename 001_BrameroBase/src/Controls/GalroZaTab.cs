/*
 * Renders a tab strip as a composite web control whose tabs are the GalroZaTabItem elements
 * written inside its tag. AddParsedSubObject gathers those items into a TabPageCollection.
 * CreateChildControls writes a hidden input holding the active index, one link panel per tab, and
 * a content panel holding only the active item. The script registered in OnPreRender stores a
 * clicked tab's index in that hidden input and posts back. OnInit then reads the posted index into
 * ViewState before the children are rebuilt.
 */
using System;
using System.Drawing;
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.ComponentModel;

namespace Bramero.Base.Controls
{
	/// <summary>
	/// Classe di utilità per la gestione dei ViewState
	/// </summary>
	internal static class ViewStateHelper {

		/// <summary>
		/// Legge un elemento di tipo generico dalla collection del View State del controllo.
		/// </summary>
		internal static void Get<T>(StateBag bag, string key, ref T defaultValue) {
			// The caller's value is replaced only when the key is present, and the stored object
			// is then cast to T.
			object val = bag[key];
			if(val != null)
				defaultValue = (T)val;
		}
	}


	//***************************************
	// TAB
	//***************************************
	

	/// <summary>
	/// Summary description for GalroZaTab.
	/// </summary>
    [DefaultProperty("Text"), 
	ToolboxData("<{0}:GalroZaTab runat=server></{0}:GalroZaTab>"), 
	ToolboxBitmap(typeof(GalroZaExMenuNew), "Resource.GalroZaTab.bmp"),
	ParseChildren(typeof(GalroZaTabItem))]

	public class GalroZaTab : CompositeControl {



		private TabPageCollection tabs;

		protected override void OnInit(EventArgs e) {
			// The hidden input is named ClientID + "_i", so with ClientID "tabs1" the index comes
			// from form field "tabs1_i". It is copied into ViewState here, before the child
			// controls are built, so the tab the user clicked is rendered as active.
			if(this.Page.IsPostBack){ActiveTabsIndex = int.Parse(this.Page.Request.Form[this.ClientID + "_i"].ToString());}
			base.OnInit (e);
		}
		
		public int ActiveTabsIndex {
			get 
			{ 
				// With nothing stored in ViewState, the first tab (index 0) is active.
				if(this.ViewState["ActiveTabs"]==null) {return 0;}
				return int.Parse(this.ViewState["ActiveTabs"].ToString());
			} 
			set 
			{this.ViewState["ActiveTabs"] = value;}
		}

		private string lID = "";
		public override void RenderControl(System.Web.UI.HtmlTextWriter writer) {
			base.RenderControl (writer);
		}

		[PersistenceMode(PersistenceMode.InnerDefaultProperty), 
		DefaultValue(null), 
		Browsable(false)]
		public virtual GalroZaTabItem TabItem {
			get {
				// The getter makes sure the collection exists but always returns null; parsed
				// items reach the collection through AddParsedSubObject.
				if(tabs==null) {tabs = new TabPageCollection(this);}
				return null;
			}
		}
		protected override void AddParsedSubObject (object obj)  {
			// The tab items written inside the tab's tag are its tabs.
			if (obj is GalroZaTabItem) {
				if(tabs==null) {tabs = new TabPageCollection(this);}
				tabs.Add((GalroZaTabItem)obj);
				return;
			}
			// The white space between the items is dropped: the base would build the children before any tab is there.
			if (obj is LiteralControl && ((LiteralControl)obj).Text.Trim().Length == 0) {return;}
			base.AddParsedSubObject (obj);
		}

		protected override void OnPreRender(EventArgs e) {
			// Web Callback function
			this.Page.ClientScript.RegisterStartupScript(typeof (GalroZaGrid), typeof (GalroZaGrid).FullName + this.ClientID + "WebDoCallback", this.GenerateJavaOnClick(), true);
			base.OnPreRender(e);
		}


		protected override void Render (HtmlTextWriter writer)
		{
			base.Render ( writer);
		}

		protected override void CreateChildControls () 
		{
			Literal LitDim = new Literal();
			// The input carries the current index to the client, where the _oc function overwrites
			// it before posting back.
			LitDim.Text = "<input type=\"hidden\" id=\"" + this.ClientID + "_i\" name=\"" + this.ClientID + "_i\" value=\"" + this.ActiveTabsIndex + "\" />\n";
			this.Controls.Add(LitDim);

			if(tabs!=null) 
			{
				for(int i=0; i<tabs.Count; i++) 
				{
					Panel pnl = new Panel();
					// Only the panel at ActiveTabsIndex gets the GalroZaTabActive class; every
					// other tab gets GalroZaTab.
					if(i==this.ActiveTabsIndex) {pnl.CssClass="GalroZaTabActive";} else{pnl.CssClass="GalroZaTab";}
					Literal lit = new Literal();
					// Each link passes its own position i to the client function, and the item's
					// Text is inserted into the markup as it is.
					lit.Text = "<a href=\"javascript:" + this.ClientID + "_oc(" + i + ");\" >" + ((GalroZaTabItem)tabs[i]).Text + "</a>";
					pnl.Controls.Add(lit);
					this.Controls.Add(pnl);

				}

				Panel pnlCu = new Panel();
				pnlCu.CssClass="GalroZaTabPanel";
				pnlCu.Visible = true;
				pnlCu.Height = this.Height;
				// Only the active item is moved into the content panel, so the other tabs'
				// contents are left out of the control tree. ActiveTabsIndex must lie between 0
				// and Count - 1, or the collection indexer throws.
				GalroZaTabItem itm = (GalroZaTabItem)tabs[this.ActiveTabsIndex];
				pnlCu.Controls.Add(itm);
				this.Controls.Add(pnlCu);
			}
			base.CreateChildControls();
	
		}
		// Crea le funzioni JAVA di Callback
		private string GenerateJavaOnClick() {
			string strCompleteClFn = "";
			// Call Back Signal Function
			strCompleteClFn = strCompleteClFn + "";
			// For ClientID "tabs1" this emits function tabs1_oc(id), which sets tabs1_i to id and
			// then runs the page's postback call for this control with the argument "onclick".
			strCompleteClFn = strCompleteClFn + "\n\nfunction " + this.ClientID + "_oc(id){\n";
			strCompleteClFn = strCompleteClFn + "  document.getElementById('" + this.ClientID + "_i').value = id;\n";
			strCompleteClFn = strCompleteClFn + "  " + this.Page.ClientScript.GetPostBackEventReference(this, "onclick") + "\n";
			strCompleteClFn = strCompleteClFn + "}\n\n";
			
			return strCompleteClFn;
		}
		
		
	}

	//***************************************
	// TAB ELEMENT
	//***************************************
	

	[
	ToolboxData("<{0}:GalroZaTabItem runat=\"server\"></{0}:GalroZaTabItem>"), 
	ToolboxItem(false), 
	ParseChildren(false),
	]

	public class GalroZaTabItem : Panel, INamingContainer {

		public string Text {
			// When the key has never been set, both Text and Url read as an empty string.
			get { return (this.ViewState["Text"] == null) ?"" : this.ViewState["Text"].ToString();}
			set { this.ViewState["Text"] = value; }
		}
		public string Url {
			get { return (this.ViewState["Url"] == null) ? "" : this.ViewState["Url"].ToString();}
			set { this.ViewState["Url"] = value; }
		}
	}



	//***************************************
	// TAB COLLECTION
	//***************************************
	

	public class TabPageCollection : ControlCollection {
		
		/// <summary>
		/// The owner passed to the base collection is the tab control itself.
		/// </summary>
		public TabPageCollection(GalroZaTab owner) : base(owner) 
		{}

		private void VerifyChild(Control ctrl) 
		{
			// Add and AddAt accept only GalroZaTabItem children.
			if (!(ctrl is GalroZaTabItem)) {throw new Exception("Invalid Child Object");}
		}

		public override void Add(Control child) 
		{
			VerifyChild(child);
			base.Add (child);
		}

		public override void AddAt(int index, Control child) 
		{
			VerifyChild(child);
			base.AddAt (index, child);
		}

		public override void Remove(Control value) 
		{
			base.Remove (value);
		}

		public override void RemoveAt(int index) 
		{
			base.RemoveAt (index);
		}

		public override void Clear() 
		{
			base.Clear();
		}
	}

	//***************************************
	// TAB 
	//***************************************

	public class TabSelectionChangingEventArgs : EventArgs {
	
		private int prevIndex;
		private int newIndex;

		/// <summary>
		/// Holds the index of the tab being left and the index of the tab being selected.
		/// </summary>
		public TabSelectionChangingEventArgs (int prevIndex, int newIndex) {
			this.prevIndex = prevIndex;
			this.newIndex = newIndex;
		}
		
		public int NewIndex {
			get {return newIndex;}
		}
		
		public int PreviousIndex {
			get {return prevIndex;}
		}

	}

	
}
