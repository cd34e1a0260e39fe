<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtbar" Namespace="Infragistics.WebUI.UltraWebToolbar" Assembly="Infragistics.WebUI.UltraWebToolbar" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
			Toolbar1.Items.Add(new TBarButton("Added in code"));
	}

	void Toolbar1_ButtonClicked(object sender, ButtonEvent e)
	{
		Message.Text = "ButtonClicked: " + e.Button.Text + (e.Depressed ? " (down)" : " (up)");
	}

	void Toolbar1_GroupButtonClicked(object sender, GroupButtonEvent e)
	{
		Message.Text = "GroupButtonClicked: " + e.Button.Text;
	}

	void Toolbar1_LocationChanged(object sender, LocationChangedEvent e)
	{
		Message.Text = "LocationChanged: " + e.Location.X + ", " + e.Location.Y;
	}
</script>
<html>
<head>
	<title>Toolbar example</title>
	<script type="text/javascript">
		function Toolbar1_Init(toolbar) {
			document.getElementById('clientLog').innerHTML = 'Ready: ' + toolbar.id;
		}

		function Toolbar1_Click(toolbar, button, e) {
			document.getElementById('clientLog').innerHTML = 'Click: ' + button.innerHTML;
		}
	</script>
</head>
<body>
	<form id="form1" runat="server">
		<p><asp:Label ID="Message" runat="server" /> <span id="clientLog"></span></p>
		<igtbar:UltraWebToolbar ID="Toolbar1" runat="server" Movable="true" ItemPadding="3"
			OnButtonClicked="Toolbar1_ButtonClicked" OnGroupButtonClicked="Toolbar1_GroupButtonClicked" OnLocationChanged="Toolbar1_LocationChanged">
			<DefaultStyle BorderStyle="Outset" BorderWidth="1px" BackColor="#E0E0E0" />
			<HoverStyle BackColor="#C8D8F8" />
			<SelectedStyle BorderStyle="Inset" BackColor="#A8B8D8" />
			<ClientSideEvents InitializeToolbar="Toolbar1_Init" Click="Toolbar1_Click" />
			<Items>
				<igtbar:TBarButton Text="New" />
				<igtbar:TBarButton Text="Save" />
				<igtbar:TBarButton Text="Bold" ToggleButton="true" />
				<igtbar:TBButtonGroup>
					<Buttons>
						<igtbar:TBarButton Text="Left" Selected="true" />
						<igtbar:TBarButton Text="Center" />
						<igtbar:TBarButton Text="Right" />
					</Buttons>
				</igtbar:TBButtonGroup>
				<igtbar:TBCustom><asp:TextBox ID="Find" runat="server" Columns="10" /></igtbar:TBCustom>
			</Items>
		</igtbar:UltraWebToolbar>
	</form>
</body>
</html>
