<%@ Control Language="C#" ClassName="PopupHeader" Inherits="ASP.usercontrols_popupheader_ascx" %>
<div class="PopupHeader"><a href="javascript:window.close();">Close</a></div>
