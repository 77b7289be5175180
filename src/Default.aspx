<%@ Page Language="C#" Inherits="InfoPortal.Branding.DefaultPage" AutoEventWireup="false" %>
<%@ Register TagPrefix="branding" TagName="MenuItem" Src="BrandingTemplate/MenuItem.ascx" %>
<%@ Register TagPrefix="navigation" TagName="Associations" Src="Navigation/Associations.ascx" %>
<html>
<head><title>InfoPortal</title></head>
<body>
<div>
<branding:MenuItem runat="server" Text="Home" Href="~/Default.aspx" QueryParameter="lang"/>
<branding:MenuItem runat="server" Text="Help" Href="~/Default.aspx?topic=help" QueryParameter="lang"/>
<branding:MenuItem runat="server" Text="Example.org" Href="http://www.example.org/"/>
</div>
<navigation:Associations id="associations" runat="server"/>
</body>
</html>
