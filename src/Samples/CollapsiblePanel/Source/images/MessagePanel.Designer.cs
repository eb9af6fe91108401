using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace norveNo.WebControls.images
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class MessagePanel
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal MessagePanel()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get{
				if(object.ReferenceEquals(resourceMan,null))
				{
					ResourceManager manager=new ResourceManager("norveNo.WebControls.images.MessagePanel",typeof(MessagePanel).Assembly);
					resourceMan=manager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get{return resourceCulture;}
			set{resourceCulture=value;}
		}

		internal static string MessagePanelTemplate
		{
			get{return ResourceManager.GetString("MessagePanelTemplate",resourceCulture);}
		}
	}
}
