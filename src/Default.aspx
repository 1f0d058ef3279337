<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" %>
