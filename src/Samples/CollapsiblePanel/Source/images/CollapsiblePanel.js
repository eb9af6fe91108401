// Called by a CollapsiblePanel's header with the panel's ClientID: shows or hides its contents.
function CollapsiblePanelSwitch(id)
{
	var img=document.getElementById(id+"_Img");
	if(img==null)
		return; //not Collapsible
	var contents=document.getElementById(id+"_Contents");
	var collapse=contents.style.display!="none";
	contents.style.display=collapse?"none":"";
	img.src=collapse?CollapsiblePanelDownImageUrl:CollapsiblePanelUpImageUrl;
	document.getElementById(id+"_IsCollapsed").value=collapse?"1":"0";
}
