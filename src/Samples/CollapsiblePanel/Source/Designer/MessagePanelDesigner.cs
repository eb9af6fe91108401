/*
 * Gives MessagePanel a design-time appearance: an outer table with one cell holding a white inner
 * table, whose single cell shows a green MessagePanel: label followed by the control's ID. The
 * markup is rendered to a string, because at design time the control's own Render writes nothing
 * while its three texts are empty.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.IO;


namespace norveNo.WebControls.Designer
{
	/// <summary>
	///		MessagePanelDesigner 的摘要说明。
	/// </summary>
	internal class MessagePanelDesigner : ControlDesigner
	{
		private MessagePanel mp=null;
	
		public override void Initialize(IComponent component)
		{
			// Kept so GetDesignTimeHtml can read the control's ID.
			mp = (MessagePanel)component;
			base.Initialize(component);
		}

		public override string GetDesignTimeHtml()
		{			
			StringWriter tw = new StringWriter();
			HtmlTextWriter hw = new HtmlTextWriter(tw);

			System.Web.UI.HtmlControls.HtmlTable container = new System.Web.UI.HtmlControls.HtmlTable();
			container.CellPadding=3;//div cell padding
			container.CellSpacing=0;
			System.Web.UI.HtmlControls.HtmlTableRow cr=new System.Web.UI.HtmlControls.HtmlTableRow();

			System.Web.UI.HtmlControls.HtmlTableCell cell=new System.Web.UI.HtmlControls.HtmlTableCell();
			cell.VAlign="top";
			cell.Align="center";
			//content

				System.Web.UI.HtmlControls.HtmlTable contentTable = new System.Web.UI.HtmlControls.HtmlTable();
					contentTable.BgColor="#FFFFFF";
					contentTable.Width="100%";
					contentTable.Height="100%";
					contentTable.CellPadding=0;//div cell padding
					contentTable.CellSpacing=0;
					System.Web.UI.HtmlControls.HtmlTableRow innerRow=new System.Web.UI.HtmlControls.HtmlTableRow();

						System.Web.UI.HtmlControls.HtmlTableCell innerCell=new System.Web.UI.HtmlControls.HtmlTableCell();
						innerCell.VAlign="middle";
						innerCell.Align="center";
						innerCell.Controls.Add(new LiteralControl("<b><font face=arial size=2><font color=green>MessagePanel:</font></b>"+mp.ID+"</font>"));
						innerRow.Cells.Add(innerCell);
				contentTable.Rows.Add(innerRow);
			//content end
			cell.Controls.Add(contentTable);
			cr.Cells.Add(cell);
			container.Rows.Add(cr);
			// Rendering the outer table also renders the nested row, cells and inner table into
			// the StringWriter, whose text is returned.
			container.RenderControl(hw);
			return tw.ToString();
		}
	}
}
