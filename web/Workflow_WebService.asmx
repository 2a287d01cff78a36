<%@ WebService Language="C#" Class="SampleWorkflow.Workflow_WebService, SampleWorkflow" %>
