<%@ WebService Language="C#" Class="meltavan.Service" %>
