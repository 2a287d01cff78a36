<%@ WebService Language="C#" Class="VacationRequest.VacationRequestWorkflow_WebService, VacationRequest" %>
