/*
 * Shows up to three messages (information, error and warning), each rendered from a shared HTML
 * template read from a resource. Each copy is filled with a CSS class, an element ID, an icon URL
 * and HTML-encoded text. The Show methods set or append text and by default clear the other two
 * kinds; Clear keeps only the named kind or, for None, empties all three and hides the control.
 * Texts live in ViewState, but view state is turned off, so messages last only for the current
 * request. OnPreRender adds the stylesheet link to the page head once, and Render writes nothing
 * when all three texts are empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;
namespace norveNo.WebControls
{
	/// <summary>
	///		MessagePanel 的摘要说明。
	/// </summary>
	/// 在工具箱中至少出现一次，并从其中拖出某控件到窗体设计界面。
	/// 或在窗体中键入 <{0}:MessagePanel runat=server></{0}:MessagePanel>
	[
	ToolboxData("<{0}:MessagePanel runat=server></{0}:MessagePanel>"),
	Designer(typeof(norveNo.WebControls.Designer.MessagePanelDesigner))
	]
	[DefaultProperty("Text"),]	
	public class MessagePanel : System.Web.UI.Control,INamingContainer
	{
		/// <summary>
		/// Names the kind that Clear keeps; None clears all three and hides the control.
		/// </summary>
		public enum clearType{
			Error,
			Information,
			Warning,
			None
		}
		//pulic resource name
		public const string IconResName_Info="norveNo.WebControls.images.MessagePanel_info.gif";
		public const string IconResName_Error="norveNo.WebControls.images.MessagePanel_error.gif";
		public const string IconResName_Warning="norveNo.WebControls.images.MessagePanel_warning.gif";
		public const string CSSResName="norveNo.WebControls.images.MessagePanel.css";

		private const string VSKEY_INFORMATION="VSKEY_INFORMATION";
		private const string VSKEY_ERROR="VSKEY_ERROR";
		private const string VSKEY_WARNING="VSKEY_WARNING";
		
		private string _infomationCssClass;
		private string _errorCssClass;
		private string _warningCssClass;
		

		private string _infomationIconUrl;
		private string _errorIconUrl;
		private string _warningIconUrl;

		/// <summary>
		/// Static caches for the embedded URLs, the template and the link markup, filled on first
		/// use and shared by all instances.
		/// </summary>
		private static string _infomationIconUrl_EM;
        private static string _errorIconUrl_EM;
        private static string _warningIconUrl_EM;
        private static string strCssLink;
        private static string _templateString;

		private bool _useEmbeddedResource=true;
		
		public MessagePanel()
		{
			// Starting every text at empty lets Render test Length without a null check.
			InfomationText="";
			ErrorText="";
			WarningText="";

			setDefaultCssClass();
			// With view state off, texts set in one request are not restored on the next postback.
			EnableViewState=false;
		}
		private void setDefaultCssClass()
		{
			_infomationCssClass ="InfomationPanel";
			_errorCssClass="ErrorPanel";
			_warningCssClass="WarningPanel";

		}
		[DefaultValue(true)]
		private bool UseEmbeddedResource{
			get{return _useEmbeddedResource;}
			set{
				_useEmbeddedResource=value;
				// Switching back to embedded resources also resets the three CSS class names to
				// their defaults.
				if(_useEmbeddedResource)
					setDefaultCssClass();
			}
		}
		
		[DefaultValue("")]
		public string InfomationText
		{
			get{				
				return (string)(ViewState[VSKEY_INFORMATION]);
			}
			set{
				ViewState[VSKEY_INFORMATION]=value;
			}
		}
		[DefaultValue("")]
		public string ErrorText
		{
			get{
				return (string)(ViewState[VSKEY_ERROR]);
			}
			set{
				ViewState[VSKEY_ERROR]=value;
			}
		}
	
		[DefaultValue("")]
		public string WarningText
		{
			get{
				return (string)(ViewState[VSKEY_WARNING]);
			}
			set{
				ViewState[VSKEY_WARNING]=value;
			}
		}

		[DefaultValue("InfomationPanel")]
		private string InfomationCssClass
		{
			get{
				return _infomationCssClass;
				}
			set{_infomationCssClass=value;}
		}
		[DefaultValue("ErrorPanel")]
		private string ErrorCssClass
		{
			get{return _errorCssClass;}
			set{_errorCssClass=value;}
		}
		[DefaultValue("WarningPanel")]
		private string WarningCssClass
		{
			get{return _warningCssClass;}
			set{_warningCssClass=value;}
		}

		[DefaultValue("[Use Embedded Resource]")]
		private string InfomationIconUrl
		{
			get{

				// Outside embedded mode the assigned URL is returned; in the designer a fixed
				// label is returned instead of a web resource URL.
				if(!UseEmbeddedResource)
					return _infomationIconUrl;

				if(DesignMode)
					return"[Use Embedded Resource]";

				// Resolved once, then reused from the static field by every instance.
				if(_infomationIconUrl_EM==null)_infomationIconUrl_EM=Page.ClientScript.GetWebResourceUrl(GetType() ,IconResName_Info); 
					return _infomationIconUrl_EM;
				}
			set{_infomationIconUrl=value;}
		}


		[DefaultValue("[Use Embedded Resource]")]
		private string ErrorIconUrl
		{
			get{
				if(!UseEmbeddedResource)
					return _errorIconUrl;

				if(DesignMode)
					return"[Use Embedded Resource]";

				if(_errorIconUrl_EM==null)_errorIconUrl_EM=Page.ClientScript.GetWebResourceUrl(GetType() ,IconResName_Error); 
				return _errorIconUrl_EM;
				}
			set{_errorIconUrl=value;}
		}

		[DefaultValue("[Use Embedded Resource]")]
		private string WarningIconUrl
		{
			get{
				if(!UseEmbeddedResource)
					return _warningIconUrl;

				if(DesignMode)
					return"[Use Embedded Resource]";			

				if(_warningIconUrl_EM==null)_warningIconUrl_EM=Page.ClientScript.GetWebResourceUrl(GetType() ,IconResName_Warning); 
					return _warningIconUrl_EM;					
				}
			set{_warningIconUrl=value;}
		}

		private string GetTemplateString(){
			// An empty template counts as missing, so the resource is read again.
			if(_templateString==null || _templateString==string.Empty){
				//get panel html template from embedded resource
                _templateString = norveNo.WebControls.images.MessagePanel.MessagePanelTemplate;
			}
			return _templateString;
		}

		private void AddContent(StringBuilder sb ,string cssClass,string id,string iconUrl,string message)
		{
			// The replacements run over the whole builder after a fresh template copy is appended.
			// The message goes in last and is HTML-encoded, while the class, ID and icon URL are
			// inserted as given.
			sb.Append(GetTemplateString());
			sb.Replace("##CssClass##",cssClass);
			sb.Replace("##id##",id);
			sb.Replace("##IconUrl##",iconUrl);
			sb.Replace("##MessageContent##",HttpUtility.HtmlEncode(message));		
		}
		protected override void OnPreRender(EventArgs e)
		{
			SetlinkCss();
			base.OnPreRender (e);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			
			// Throws unless the control sits inside a server-side form.
			if(null != Page)Page.VerifyRenderingInServerForm(this);
			StringBuilder sb = new StringBuilder(1000);
			
			// Blocks follow a fixed order (information, error, warning), each with an ID such as
			// ClientID_Error.
			if(InfomationText.Length>0){				
				AddContent(sb , InfomationCssClass , ClientID +"_Infomation",InfomationIconUrl,InfomationText);				
			}			
			if(ErrorText.Length>0){	
				AddContent(sb , ErrorCssClass ,ClientID + "_Error",ErrorIconUrl,ErrorText);				
			}					
			if(WarningText.Length>0){					
				AddContent(sb	, WarningCssClass,ClientID + "_Warning",WarningIconUrl,WarningText);				
			}

			// The begin and end comments appear only when at least one block was written.
			if(sb.Length>0){ 
				sb.Insert(0 ,"\n<!--norveNo MessagePanel begin -->\n");
				sb.Append("\n<!-- norveNo MessagePanel end -->\n");
			}
            writer.Write(sb.ToString());            
		}
		
		private void SetlinkCss(){
			if(!UseEmbeddedResource)
				return;
			 
			
			if(strCssLink==null || strCssLink ==string.Empty)
				strCssLink=string.Format("\n<!--MessagePanelCssLink-->\n<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />",Page.ClientScript.GetWebResourceUrl(GetType() ,CSSResName));			
			
			string cssLinkName="MessagePanelName";
			// The Literal ID MessagePanelName marks the link as already added, so later panels on
			// the page skip it; Page.Header requires a head element with runat=server.
			if(Page.Header.FindControl(cssLinkName)!=null)//has add css link
				return;

			Literal ctl=new Literal();
			ctl.ID=cssLinkName ;
			ctl.Text=strCssLink;
			
			//add css style to head
			Parent.Page.Header.Controls.Add(ctl);
		}

		public void ShowInformation(string message)
		{
			// Defaults: replace the existing information text and clear the other two kinds.
			ShowInformation(message,true);
		}
		public void ShowInformation(string message,bool clearExistingMessages)
		{
			ShowInformation(message , clearExistingMessages, true);			
		}

		public void ShowInformation(string message, bool clearExistingMessages,bool clearOtherKind)
		{
			// Clear(Information) empties the error and warning texts and keeps this one.
			if(clearOtherKind)this.Clear(clearType.Information);

			// Appending puts a space before the new part; for example, Saved followed by an
			// appended Done gives Saved Done. Appending to an empty text gives a result that
			// starts with a space.
			if(clearExistingMessages)
				InfomationText=message;
			else
				InfomationText +=" "+ message;
			// Makes the control visible again after Clear(None) hid it.
			this.Visible = true;
		}
		public void ShowError(string message)
		{
			ShowError(message , true);
		}
		public void ShowError(string message ,bool clearExistingMessages)
		{
			ShowError(message , clearExistingMessages,true);
		}
		public void ShowError(string message ,bool clearExistingMessages,bool clearOtherKind)
		{
			// Clear(Error) empties the information and warning texts and keeps this one.
			if(clearOtherKind)this.Clear(clearType.Error);

			if(clearExistingMessages)
				ErrorText=message;
			else
				ErrorText +=" "+ message;

			this.Visible = true;
		}
		public void ShowWarning(string message)
		{
			ShowWarning(message, true);
		}
		public void ShowWarning(string message,bool clearExistingMessages)
		{
			ShowWarning(message, clearExistingMessages,true);
			
		}
		public void ShowWarning(string message,bool clearExistingMessages,bool clearOtherKind)
		{
			// Clear(Warning) empties the information and error texts and keeps this one.
			if(clearOtherKind)this.Clear(clearType.Warning);

			if(clearExistingMessages)
				WarningText=message;
			else
				WarningText +=" "+  message;
			this.Visible = true;
		}
		/// <summary>
		/// Each named kind keeps its own text and empties the other two. Only the default branch,
		/// reached by None, empties all three and hides the control.
		/// </summary>
		public void Clear(clearType type){
			switch(type){
				case clearType.Error:
					this.InfomationText=string.Empty;
					this.WarningText=string.Empty;
					break;
				case clearType.Information:
					this.WarningText=string.Empty;
					this.ErrorText=string.Empty;
					break;
				case clearType.Warning:
					this.InfomationText=string.Empty;
					this.ErrorText=string.Empty;
					break;
				default:
					this.InfomationText=string.Empty;
					this.WarningText=string.Empty;
					this.ErrorText=string.Empty;
					this.Visible = false;
					break;
			}
		}
	
	}
}
