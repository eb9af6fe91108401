<%@ Page Language="C#" %>
<%@ Register TagPrefix="norveNo" Namespace="norveNo.WebControls" Assembly="norveNo.WebControls" %>
<script runat="server">
	void Information_Click(object sender, EventArgs e) { Messages.ShowInformation(Message.Text); }
	void Error_Click(object sender, EventArgs e) { Messages.ShowError(Message.Text); }
	void Warning_Click(object sender, EventArgs e) { Messages.ShowWarning(Message.Text); }
	void AddError_Click(object sender, EventArgs e) { Messages.ShowError(Message.Text, false, false); }
	void Clear_Click(object sender, EventArgs e) { Messages.Clear(MessagePanel.clearType.None); }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>norveNo.WebControls example</title></head>
<body>
<form id="Form" runat="server">
	<norveNo:MessagePanel ID="Messages" runat="server" />
	<%-- EnableViewState="false": Mono's ASP.NET fails loading view state into the controls a CollapsiblePanel rebuilds in OnPreRender (InvalidCastException) --%>
	<norveNo:CollapsiblePanel ID="Messaging" runat="server" HeaderTitle="Messages" EnableViewState="false">
		<asp:TextBox ID="Message" runat="server" />
		<asp:RequiredFieldValidator ID="MessageRequired" runat="server" ControlToValidate="Message" ErrorMessage="Enter a message." />
		<asp:Button ID="Information" runat="server" Text="Information" OnClick="Information_Click" />
		<asp:Button ID="Error" runat="server" Text="Error" OnClick="Error_Click" />
		<asp:Button ID="Warning" runat="server" Text="Warning" OnClick="Warning_Click" />
		<asp:Button ID="AddError" runat="server" Text="Add to error" OnClick="AddError_Click" />
		<asp:Button ID="Clear" runat="server" Text="Clear" OnClick="Clear_Click" CausesValidation="false" />
	</norveNo:CollapsiblePanel>
	<norveNo:CollapsiblePanel ID="Collapsed" runat="server" HeaderTitle="Collapsed at start" Collapsed="true" EnableViewState="false">
		Click the header to show this text.
	</norveNo:CollapsiblePanel>
	<norveNo:CollapsiblePanel ID="Fixed" runat="server" HeaderTitle="Not collapsible" Collapsible="false" EnableViewState="false">
		This panel always shows its contents.
	</norveNo:CollapsiblePanel>
</form>
</body>
</html>
