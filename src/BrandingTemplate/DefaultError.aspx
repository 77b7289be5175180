<%@ Page Language="C#" Inherits="InfoPortal.Branding.BrandingTemplate.DefaultError" AutoEventWireup="false" %>
<html>
<head><title>Error</title></head>
<body>
<asp:Label id="labelError" runat="server">An error occurred while processing your request.</asp:Label>
</body>
</html>
