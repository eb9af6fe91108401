using System.Web.UI;
using norveNo.WebControls;

[assembly: WebResource(CollapsiblePanel.CSSResName, "text/css")]
[assembly: WebResource(CollapsiblePanel.JsResName, "text/javascript")]
[assembly: WebResource(CollapsiblePanel.DownImageResName, "image/gif")]
[assembly: WebResource(CollapsiblePanel.UpImageResName, "image/gif")]
[assembly: WebResource(MessagePanel.IconResName_Info, "image/gif")]
[assembly: WebResource(MessagePanel.IconResName_Error, "image/gif")]
[assembly: WebResource(MessagePanel.IconResName_Warning, "image/gif")]
[assembly: WebResource(MessagePanel.CSSResName, "text/css")]
