<%@ Page %>
<%@ Register TagPrefix="toolkit" Namespace="SearchAdminToolkit.UI.Controls" Assembly="SearchAdminToolkit.UI" %>
<html>
<body>
<form runat="server" method="get"><toolkit:RankingStatusToolkitControl runat="server" /></form>
</body>
</html>
