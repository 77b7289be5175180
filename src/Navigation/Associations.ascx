<%@ Control Language="C#" Inherits="InfoPortal.Branding.Navigation.Associations" AutoEventWireup="false" %>
