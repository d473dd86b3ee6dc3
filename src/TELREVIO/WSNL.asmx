<%@ WebService Language="C#" Class="TELREVIO.WSNL" %>
