/*
 * End-to-end tests against the running example page over HTTP. FirstPage is fetched once, when the
 * class is first used, and every test shares it. It is both a page under test and the source of
 * the hidden fields that Post replays. Get and ContentType resolve relative URLs against the base
 * address, and Post sends the form back with chosen collapse states and a chosen button. Global
 * and Panel pull values out of returned HTML with regular expressions, so the assertions depend on
 * the exact rendered markup.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace norveNo.WebControls.Tests
{
	//Example/Default.aspx as served by ./example.sh; test.sh starts it and gives its address in EXAMPLE_URL.
	public class ExamplePageTests
	{
		static readonly string Url=Environment.GetEnvironmentVariable("EXAMPLE_URL") ?? "http://127.0.0.1:8080/";
		/// <summary>
		/// Static fields initialise in textual order, so Url is already set here; if this request
		/// fails the type initializer throws and every test in the class fails.
		/// </summary>
		static readonly string FirstPage=Get(Url);

		static string Get(string url)
		{
			using(WebClient client=new WebClient())
				return client.DownloadString(new Uri(new Uri(Url),url));
		}

		static string ContentType(string url)
		{
			using(WebClient client=new WebClient())
			{
				// URLs taken from HTML carry entities such as &amp; in their query strings, so
				// they are decoded before the request; the body is downloaded only so
				// ResponseHeaders is filled.
				client.DownloadData(new Uri(new Uri(Url),HttpUtility.HtmlDecode(url)));
				return client.ResponseHeaders[HttpResponseHeader.ContentType];
			}
		}

		//posts the first page's form back as a browser does: its hidden fields, the text box and the button clicked
		static string Post(string message,string button,string messagingCollapsed="0",string collapsedCollapsed="1")
		{
			NameValueCollection form=new NameValueCollection();
			// Replays every hidden input of the first page, such as view state; the pattern needs
			// the attributes in the order name, id, value.
			foreach(Match m in Regex.Matches(FirstPage,"<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value]=HttpUtility.HtmlDecode(m.Groups[2].Value);
			// 1 means collapsed and 0 open; the defaults repeat the first page's state, with
			// Messaging open and Collapsed closed.
			form["Messaging_IsCollapsed"]=messagingCollapsed;
			form["Collapsed_IsCollapsed"]=collapsedCollapsed;
			form["Messaging$Message"]=message;
			if(button!=null)
				form["Messaging$"+button]=button;
			using(WebClient client=new WebClient())
				return Encoding.UTF8.GetString(client.UploadValues(new Uri(new Uri(Url),"Default.aspx"),form));
		}

		static string Global(string page,string name)
		{
			// When the variable is absent the failed Match yields an empty group value, not null.
			return Regex.Match(page,name+" = '([^']*)';").Groups[1].Value;
		}

		//the panel's header icon (null without one), its contents' style and its hidden field
		static string[] Panel(string page,string id)
		{
			// The style group is empty when the contents div has no style attribute, so an open
			// panel reads as an empty string.
			Match img=Regex.Match(page,"<img id=\""+id+"_Img\" src=\"([^\"]*)\"");
			return new[]{img.Success?HttpUtility.HtmlDecode(img.Groups[1].Value):null,
				Regex.Match(page,"<div id=\""+id+"_Contents\" class=\"CollapsibleContents\"( style=\"[^\"]*\")?>").Groups[1].Value,
				Regex.Match(page,"name=\""+id+"_IsCollapsed\" id=\""+id+"_IsCollapsed\" value=\"(.)\"").Groups[1].Value};
		}

		[Fact]
		public void FirstGetRendersThePanelsWithTheirResourcesAndNoMessage()
		{
			string page=FirstPage, up=Global(page,"CollapsiblePanelUpImageUrl"), down=Global(page,"CollapsiblePanelDownImageUrl");
			Assert.Equal(new[]{up,"","0"},Panel(page,"Messaging"));
			Assert.Equal(new[]{down," style=\"display:none;\"","1"},Panel(page,"Collapsed"));
			Assert.Equal(new[]{null,"","0"},Panel(page,"Fixed"));
			Assert.Contains("<span id=\"Collapsed_HeaderTitle\" class=\"CollapsibleTitle\">Collapsed at start</span>",page);
			Assert.Contains("onClick=\"CollapsiblePanelSwitch(&#39;Fixed&#39;)\"",page);
			Assert.Matches("<div id=\"Messaging_Contents\"[^>]*>\\s*<input type=\"text\" name=\"Messaging\\$Message\"",page);
			Assert.Matches("<div id=\"Fixed_Contents\"[^>]*>\\s*This panel always shows its contents.",page);

			string head=page.Substring(0,page.IndexOf("</head>"));
			foreach(string link in new[]{"<!--CollapsiblePanelCssLink-->","<!--MessagePanelCssLink-->"})
				Assert.Single(Regex.Matches(head,link+"\n<link href=\"/WebResource.axd[^\"]*\" rel=\"stylesheet\""));
			Assert.Equal(2,Regex.Matches(page,"rel=\"stylesheet\"").Count);
			Assert.Single(Regex.Matches(page,"<script src=\"/WebResource.axd"));
			Assert.StartsWith("/WebResource.axd?",up);
			Assert.StartsWith("/WebResource.axd?",down);
			Assert.DoesNotContain("MessagePanel begin",page);
		}

		[Fact]
		public void PostedCollapsedStateIsRendered()
		{
			// Posts the reverse of the first page's states, so the icons, styles and hidden values
			// must follow the posted fields.
			string page=Post("",null,"1","0");
			Assert.Equal(new[]{Global(page,"CollapsiblePanelDownImageUrl")," style=\"display:none;\"","1"},Panel(page,"Messaging"));
			Assert.Equal(new[]{Global(page,"CollapsiblePanelUpImageUrl"),"","0"},Panel(page,"Collapsed"));
		}

		[Fact]
		public void EachMessageButtonRendersItsMessageAndClearRendersNone()
		{
			// Each row holds the button, the expected CSS class, the div id suffix and the text
			// expected before the message.
			string[,] buttons={{"Information","InfomationPanel","Infomation",""},{"Error","ErrorPanel","Error",""},
				{"Warning","WarningPanel","Warning",""},{"AddError","ErrorPanel","Error"," "}};
			string[] icons=new string[4];
			for(int i=0;i<buttons.GetLength(0);i++)
			{
				// The & and > check that the message is HTML-encoded when rendered.
				string page=Post("a & b > c",buttons[i,0]);
				Match m=Regex.Match(page,"<div id=\"Messages_"+buttons[i,2]+"\" class=\""+buttons[i,1]+"\"><img src=\"(/WebResource.axd[^\"]*)\" alt=\"\" /> "
					+buttons[i,3]+"a &amp; b &gt; c</div>");
				Assert.True(m.Success,buttons[i,0]);
				Assert.Single(Regex.Matches(page,"<div id=\"Messages_"));
				Assert.Equal("image/gif",ContentType(m.Groups[1].Value));
				icons[i]=m.Groups[1].Value;
			}
			// The three kinds use distinct icons, and AddError renders with the Error icon.
			Assert.Equal(3,icons.Take(3).Distinct().Count());
			Assert.Equal(icons[1],icons[3]);
			Assert.DoesNotContain("MessagePanel begin",Post("a","Clear"));
		}

		[Fact]
		public void EmptyMessageShowsTheValidatorsErrorAndNoMessage()
		{
			string page=Post("","Information");
			Assert.Contains("<span id=\"Messaging_MessageRequired\" style=\"color:Red;\">Enter a message.</span>",page);
			Assert.DoesNotContain("MessagePanel begin",page);
		}

		[Fact]
		public void EveryWebResourceTheFirstPageNamesIsServedWithItsContentType()
		{
			// Finds link, script and img URLs plus the ImageUrl script variables. For the
			// variables group 1 is empty, so the expected type falls through to image/gif, and
			// StartsWith allows a charset suffix on the header.
			MatchCollection urls=Regex.Matches(FirstPage,"<(link|script|img)[^>]*(?:href|src)=\"(/WebResource.axd[^\"]*)\"|ImageUrl = '([^']*)'");
			Assert.Equal(7,urls.Count);
			foreach(Match m in urls)
			{
				string tag=m.Groups[1].Value;
				Assert.StartsWith(tag=="link"?"text/css":tag=="script"?"text/javascript":"image/gif",
					ContentType(m.Groups[3].Success?m.Groups[3].Value:m.Groups[2].Value));
			}
		}
	}
}
