/*
 * Renders a panel with a clickable header and a contents area, and moves the panel's own child
 * controls into that contents area during PreRender. On postback, the collapsed state comes back
 * from a hidden field named after the ClientID. OnPreRender must therefore read that value before
 * rebuilding; it then registers the client script, the icon URL variables and the hidden field
 * with the current state. The header's onClick calls a client function with the ClientID. The
 * stylesheet, script and icons are embedded resources, and their URLs are cached in static fields
 * shared by every instance.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;
namespace norveNo.WebControls
{
	/// <summary>
	///		CollapsiblePanel 的摘要说明。
	/// </summary>
	/// 在工具箱中至少出现一次，并从其中拖出某控件到窗体设计界面。
	/// 或在窗体中键入 <{0}:CollapsiblePanel runat=server></{0}:CollapsiblePanel>
	[
	ToolboxData("<{0}:CollapsiblePanel runat=server></{0}:CollapsiblePanel>"),
	Designer(typeof(norveNo.WebControls.Designer.CollapsiblePanelDesigner))
	]	
	public class CollapsiblePanel : System.Web.UI.WebControls.Panel ,INamingContainer
	{
		/// <summary>
		/// Names of resources embedded in the assembly; GetWebResourceUrl turns each name into a
		/// URL the page can reference.
		/// </summary>
		public const string CSSResName="norveNo.WebControls.images.CollapsiblePanel.css";
		public const string JsResName="norveNo.WebControls.images.CollapsiblePanel.js";
		public const string DownImageResName="norveNo.WebControls.images.CollapsiblePanel_down.gif";
		public const string UpImageResName="norveNo.WebControls.images.CollapsiblePanel_up.gif";
       
		/// <summary>
		/// Static, so the first link or URL computed here is reused by every instance and every
		/// page in the application domain.
		/// </summary>
		private static string strCssLink;
		private static string strJsLink;
		
		private string _headerCssClass="CollapsibleHeader";
		private string _headerTitleCssClass="CollapsibleTitle";
		private string _contentsCssClass="CollapsibleContents";

		private static string _UpIconUrl;
		private static string _DownIconUrl;

		private Panel pnlContents;
		private Panel pnlHeader;
		private Label lblHeaderTitle;
		private System.Web.UI.WebControls.Image imgHeader;

		/// <summary>
		/// Every ViewState-backed bool property is seeded here, because their getters cast the
		/// stored value to bool and would fail on a missing entry.
		/// </summary>
		public CollapsiblePanel()
		{
			//初始化默认配置
			Collapsible=true;
			ShowHeader=	true;
			Collapsed=false;
			CssClass="CollapsiblePanel";
			BorderStyle=BorderStyle.Solid;
			BorderWidth=Unit.Pixel(1);
			BorderColor=Color.Silver;			
			BackColor=Color.Azure;
			Width=Unit.Percentage(100);
			HeaderTitle="norveNo CollapsiblePanel";
			
		}

		#region Properity
		[DefaultValue("CollapsibleHeader")]
		protected string HeaderCssClass{get{return _headerCssClass;}
			set{_headerCssClass=value;}}
		
		[DefaultValue(true)]
		private bool ShowHeader{
			get{return (bool)ViewState["ShowHeader"];}
			set{ViewState["ShowHeader"]=value;}
		}

		[DefaultValue(true)]
		public bool Collapsible
		{
			get{return (bool)this.ViewState["Collapsible"];}
			set{ViewState["Collapsible"]=value;}
		}
	
		
		[DefaultValue("norveNo CollapsiblePanel")]
		public string HeaderTitle
		{
			get{return(string)ViewState["HeaderTitle"];}
			set{ViewState["HeaderTitle"]=value;}
		}
		
		protected string UpIconUrl{
			get{	
				if(_UpIconUrl==null)
				{
					// Computed from the first page that asks, then kept in the static field for
					// all later instances.
					_UpIconUrl=Page.ClientScript.GetWebResourceUrl(GetType() ,UpImageResName);				
				}
				return _UpIconUrl;						
			}
		}
		protected string DownIconUrl{
			get{	
				if(_DownIconUrl==null)
				{
					_DownIconUrl=Page.ClientScript.GetWebResourceUrl(GetType() ,DownImageResName);				
				}
				return _DownIconUrl;						
			}

		}
		[DefaultValue(false)]
		public bool Collapsed
		{
			get{return (bool)this.ViewState["Collapsed"];}
			set{ViewState["Collapsed"]=value;}
		}
		

		[DefaultValue("CollapsibleTitle")]
		public string HeaderTitleCssClass{get{return _headerTitleCssClass;}}
		
		[DefaultValue("CollapsibleContents")]
		public string ContentsCssClass{get{return _contentsCssClass;}set{_contentsCssClass=value;}}
       
		#endregion
		#region override
		
		/// <summary>
		/// Hidden field name; for example, ClientID Panel1 gives Panel1_IsCollapsed, and the posted
		/// value is read back under the same name.
		/// </summary>
		private string GetCollapseStatuControlID(){
			return ClientID+"_IsCollapsed";
		}

        private void RegHideFied()
		{
			// Writes 1 when collapsed and 0 otherwise, the values OnPreRender maps back on the
			// next postback.
			Page.ClientScript.RegisterHiddenField(this.GetCollapseStatuControlID(),this.Collapsed?"1":"0");  //每个挂这个控件的页触发 
		}

		protected override void OnPreRender(EventArgs e)
		{
			// Only a postback carries the hidden field. The value 1 means collapsed, and any other
			// value, including a missing one, means expanded; either way it overrides what
			// ViewState held.
			if(Page.IsPostBack)
			{
				string closeVal=Page.Request[GetCollapseStatuControlID()];
				Collapsed="1".Equals(closeVal)?true:false;
			}			
			// Rebuilding uses Collapsed to choose the icon and the display style, so it must
			// follow the read above; the hidden field is registered afterwards so it carries the
			// same state.
			ReBuilderControl();
			RegClientScript();
			RegHideFied();
			base.OnPreRender(e);
		}
		
		protected override void Render(HtmlTextWriter writer)
		{			
			// Wraps the base panel output in HTML comments that mark this instance's ClientID.
			writer.Write("\n<!-- norveNo CollapsiblePanel:["+this.ClientID+"] begin-->\n");
			base.Render(writer);		
			writer.Write("\n<!-- norveNo CollapsiblePanel end -->");
		}

		protected virtual void RegClientScript()
		{
			if(strJsLink==null)
			{
				strJsLink =string.Format("<script language=\"JavaScript\" src=\"{0}\"></script>",Page.ClientScript.GetWebResourceUrl(GetType(),JsResName));		
			}
			// The fixed key makes the include appear once per page, however many panels the page
			// holds.
			Page.ClientScript.RegisterClientScriptInclude("CollapsibleIncludeScript",Page.ClientScript.GetWebResourceUrl(GetType(),JsResName));
			
			StringBuilder sb=new StringBuilder();
            
			// Publishes both icon URLs as global script variables, such as
			// CollapsiblePanelUpImageUrl = 'url'. The block is registered once per page by type
			// and key, with script tags added.
			sb.Append("\n").Append("CollapsiblePanelUpImageUrl = '");
			sb.Append(UpIconUrl).Append("';\n");
			sb.Append("CollapsiblePanelDownImageUrl = '");
            sb.Append(DownIconUrl).Append("';\n");

			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CollapsibleScriptBlock", sb.ToString(),true);
		}
		protected void ReBuilderControl()
		{
			
			// The link markup is built once and held statically. The Literal's ID lets later
			// panels on the same page find it in the head and skip adding another. This needs a
			// head element with runat=server, because Page.Header is used directly.
			if(strCssLink==null)
				strCssLink=string.Format("\n<!--CollapsiblePanelCssLink-->\n<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />",Page.ClientScript.GetWebResourceUrl(GetType() ,CSSResName));			
			string cssLinkName="CollapsiblePanelCssLink";
			if(Page.Header.FindControl(cssLinkName)==null)
			{
				Literal ctl=new Literal();
				ctl.ID=cssLinkName ;
				ctl.Text=strCssLink;
			
				//add css style to head
				Parent.Page.Header.Controls.Add(ctl);
			}

			// Header and contents panels are created anew on each PreRender; their short IDs are
			// scoped by this naming container.
			pnlHeader=new Panel();
			pnlHeader.ID="Header";
			SetCssClass(pnlHeader,HeaderCssClass);
			pnlHeader.Attributes.Add("onClick","CollapsiblePanelSwitch('" + this.ClientID + "')");			
			
			// Only a collapsible panel gets the icon: the down icon when collapsed, the up icon
			// when expanded.
			if(Collapsible)
			{
				imgHeader=new System.Web.UI.WebControls.Image();
				imgHeader.ID="Img";
				
				
				string icoUrl;
				if(Collapsed){
					icoUrl=DownIconUrl;
				}else{
					icoUrl=UpIconUrl;
				}
				imgHeader.Attributes.Add("src",icoUrl);
			}
			
			//pnlHeader,imgHeader,lblHeaderTitle
			lblHeaderTitle=new Label();
			lblHeaderTitle.ID="HeaderTitle";
			lblHeaderTitle.Text=HeaderTitle;
			SetCssClass(lblHeaderTitle,HeaderTitleCssClass);
			
			if(imgHeader!=null)
				pnlHeader.Controls.Add(imgHeader);
			pnlHeader.Controls.Add(lblHeaderTitle);

			pnlContents=new Panel();
			pnlContents.ID="Contents";
            
			this.SetCssClass(pnlContents,ContentsCssClass);
			// A collapsed panel still sends its contents to the client, hidden with display:none.
			if(Collapsed)
				pnlContents.Style.Add(HtmlTextWriterStyle.Display,"none");

			// Adding a control to pnlContents removes it from this collection, so index 0 moves on
			// to the next child until none remain.
			for(;this.Controls.Count>0;)
			{
				//注册Validate控件到Page里，否则验证无法运行。
				if(this.Controls[0] is IValidator)
					Page.Validators.Add(((IValidator)this.Controls[0]));
				pnlContents.Controls.Add(this.Controls[0]);				
			}
			
			// Leaves exactly two children: the header and the contents panel.
			Controls.Clear();
			Controls.Add(pnlHeader);			
			Controls.Add(pnlContents);
		}

		protected virtual WebControl SetCssClass(WebControl ctl, string css)
		{
			// A null or empty class leaves the control's current CssClass untouched; the control
			// is returned so calls can be chained.
			if(css!=null && css.Length>0)
				ctl.CssClass=css;
			return ctl;
		}

		#endregion

		#region ovrride props

		/// <summary>
		/// Assignments are discarded, so Height keeps whatever value the base already holds.
		/// </summary>
		public override Unit Height{
			get{return base.Height;}
			set{}
		}
		[DefaultValue("100%")]
		public override Unit Width{
			get{return base.Width;}
			set{
				// An empty Unit falls back to 100 percent width.
				if(value==Unit.Empty)
					base.Width=Unit.Percentage(100);
				else
					base.Width=value;
				}
		}
		[DefaultValue("CollapsiblePanel")]
		public override string CssClass{
			get{return base.CssClass;}
			set{base.CssClass=value;}
		}
		[DefaultValue("1px")]
		public override Unit BorderWidth{
			get{return base.BorderWidth;}
			set{base.BorderWidth=value;}
		}
		[DefaultValue("Solid")]
		public override BorderStyle BorderStyle{
			get{return base.BorderStyle;}
			set{base.BorderStyle=value;}
		}

		[DefaultValue("Silver")]
		public override Color BorderColor{
			get{return base.BorderColor;}
			set{base.BorderColor=value;}
		}

		#endregion override props



		
	}
}
