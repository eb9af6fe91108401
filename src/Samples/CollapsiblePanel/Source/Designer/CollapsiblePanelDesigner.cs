/*
 * Design-time support for CollapsiblePanel that captions the designer's container frame with the
 * panel's HeaderTitle.
 */
using System.ComponentModel;
using System.Web.UI.Design;
using System.Web.UI;
namespace norveNo.WebControls.Designer
{
	/// <summary>
	/// CollapsiblePanelDesigner 的摘要说明。
	/// </summary>
	internal class CollapsiblePanelDesigner :ContainerControlDesigner
	{
		/// <summary>
		/// Set in Initialize and read by FrameCaption.
		/// </summary>
		private CollapsiblePanel comp=null;		

		public override void Initialize(IComponent component)
		{
			comp = (CollapsiblePanel)component;
			base.Initialize(component);
		}

		public override string FrameCaption{
			get{return comp.HeaderTitle;}
		}

	}
}
