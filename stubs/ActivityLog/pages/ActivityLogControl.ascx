<%@ Control Language="C#" %>
<%-- Stand-in for the maker's ActivityLog module. --%>
