<%@ WebService Language="C#" Class="WebUpdate.Update" %>
