<%@ Control Language="C#" %>
<%-- Stand-in for the maker's ActivityLog module: lists the tasks run when Log is pressed. --%>
<% if (Request.Form["event"] == "EventActivityLog") foreach (string line in Welririx.UI.Web.Controls.Page.ActivityLog) { %>
<p><%: line %></p>
<% } %>
