<%-- Stands in for the product's VisionData data service, which is absent here: the ASMX endpoint of
     VisionDataService.VisionData (bin/VisionDataService.dll, built by ../run.sh). --%>
<%@ WebService Language="C#" Class="VisionDataService.VisionData" %>
