<%@ WebService Language="C#" Class="Stubs.VacationRequestService, Stubs" %>
