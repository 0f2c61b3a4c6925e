<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<!DOCTYPE html>
<script runat="server">
    // The grid shows a small table made here; the button copies the text box into the label.
    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable vTable = new DataTable();
        vTable.Columns.Add("ID");
        vTable.Columns.Add("Name");
        vTable.Rows.Add("1", "Anna");
        vTable.Rows.Add("2", "Jan");
        grid.ColumnsGV.Clear();
        grid.ColumnsGV.Add(new Bramero.Base.Controls.GalroZaGridColumn("ID", "ID", 40, 0));
        grid.ColumnsGV.Add(new Bramero.Base.Controls.GalroZaGridColumn("Name", "Imię", 120, 1));
        grid.DataSource = vTable;
        grid.DataBind();
        if (!IsPostBack)
        {
            list.Items.Add(new ListItem("Kraków", "KRK"));
            list.Items.Add(new ListItem("Warszawa", "WAW"));
        }
    }

    protected void save_Click(object sender, EventArgs e)
    {
        result.Text = "Zapisano: " + name.GalroZaValue + ", " + list.SelectedValue + ", " + date.GalroZaValue + ", " + note.v4Value + ", " + agree.v4Value;
    }
</script>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bramero controls</title>
</head>
<body>
    <form id="form1" runat="server">
        <gz:GalroZaLookAndFeel ID="look" runat="server" GalroZaStyle="OfficeBlue" />
        <p>Imię: <gz:GalroZaTextBox ID="name" runat="server" GalroZaRequire="true" /></p>
        <p>Miasto: <gz:GalroZaDropDownList ID="list" runat="server" /></p>
        <p>Data: <gz:GalroZaDateEditStd ID="date" runat="server" /></p>
        <p>Uwagi (v4): <v4:v4TextBox ID="note" runat="server" /></p>
        <p>Zgoda (v4): <v4:v4CheckBox ID="agree" runat="server" /></p>
        <p><gz:GalroZaButton ID="save" runat="server" Text="Zapisz" OnClick="save_Click" /></p>
        <p><v4:v4Label ID="result" runat="server" /></p>
        <gz:GalroZaGridGV2 ID="grid" runat="server" />
    </form>
</body>
</html>
