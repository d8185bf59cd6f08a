<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="webPizza.aspx.cs" Inherits="prjWebCsControleAspNet.webPizza" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Pizza</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Commander une pizza</h1>
        <asp:Panel ID="panPizza" runat="server">
            Nom: <asp:TextBox ID="txtNom" runat="server"></asp:TextBox><br />
            Téléphone: <asp:TextBox ID="txtTelephone" runat="server"></asp:TextBox><br />
            <asp:CheckBox ID="chkLivraison" runat="server" Text="Livraison (5$)" AutoPostBack="true" OnCheckedChanged="chkLivraison_CheckedChanged" /><br />
            <asp:Label ID="lblAdresse" runat="server" Text="Adresse: "></asp:Label>
            <asp:TextBox ID="txtAdresse" runat="server"></asp:TextBox><br />
            Pizza: <asp:DropDownList ID="cboPizzas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboPizzas_SelectedIndexChanged1"></asp:DropDownList><br />
            Taille: <asp:ListBox ID="lstTailles" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstTailles_SelectedIndexChanged"></asp:ListBox><br />
            Garnitures: <asp:CheckBoxList ID="chkLstGarnitures" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkLstGarnitures_SelectedIndexChanged"></asp:CheckBoxList>
            Croûte: <asp:RadioButtonList ID="rdBtnLstCroute" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdBtnLstCroute_SelectedIndexChanged"></asp:RadioButtonList>
        </asp:Panel>
        <asp:Panel ID="panPrix" runat="server">
            <asp:Label ID="lblPrix" runat="server"></asp:Label><br />
            <asp:Button ID="btnCommander" runat="server" Text="Commander" OnClick="btnCommander_Click" />
        </asp:Panel>
        <asp:Panel ID="panCommande" runat="server">
            <asp:Label ID="lblCommande" runat="server"></asp:Label>
        </asp:Panel>
    </form>
</body>
</html>
