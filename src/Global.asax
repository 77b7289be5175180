<%@ Application Language="C#" Inherits="InfoPortal.Branding.Global" %>
