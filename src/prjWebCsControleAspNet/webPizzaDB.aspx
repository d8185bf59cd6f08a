<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="webPizzaDB.aspx.cs" Inherits="prjWebCsControleAspNet.webPizzaDB" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Pizza DB</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
