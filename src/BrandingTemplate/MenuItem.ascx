<%@ Control Language="C#" Inherits="InfoPortal.Branding.BrandingTemplate.MenuItem" AutoEventWireup="false" %>
<asp:HyperLink id="HyperLinkControl" runat="server"/>
