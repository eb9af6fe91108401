/*
 * Unit tests of MessagePanel's message texts and visibility that run without a page. Each test
 * starts from Filled, which holds one letter per kind, and calls Show or Clear through the
 * delegate tables indexed by kind. It then compares all three texts at once through Texts and
 * Expected.
 */
using System;
using Xunit;
using norveNo.WebControls;

namespace norveNo.WebControls.Tests
{
	public class MessagePanelTests
	{
		//each kind's Show...(message, clearExistingMessages, clearOtherKind), its shorter overloads, in the order of Texts()
		static readonly Action<MessagePanel,string,bool,bool>[] Show={
			(p,m,e,o)=>p.ShowInformation(m,e,o), (p,m,e,o)=>p.ShowError(m,e,o), (p,m,e,o)=>p.ShowWarning(m,e,o)};
		static readonly Action<MessagePanel,string,bool>[] Show2={
			(p,m,e)=>p.ShowInformation(m,e), (p,m,e)=>p.ShowError(m,e), (p,m,e)=>p.ShowWarning(m,e)};
		static readonly Action<MessagePanel,string>[] Show1={
			(p,m)=>p.ShowInformation(m), (p,m)=>p.ShowError(m), (p,m)=>p.ShowWarning(m)};

		static string[] Texts(MessagePanel p)
		{
			return new[]{p.InfomationText,p.ErrorText,p.WarningText};
		}

		static MessagePanel Filled()
		{
			MessagePanel p=new MessagePanel();
			p.InfomationText="i";
			p.ErrorText="e";
			p.WarningText="w";
			return p;
		}

		/// <summary>
		/// Builds the expected triple with one kind overridden: kind 1 with text "b" gives {i, b,
		/// w}.
		/// </summary>
		static string[] Expected(string i,string e,string w,int kind,string text)
		{
			string[] expected={i,e,w};
			expected[kind]=text;
			return expected;
		}

		[Theory, InlineData(0), InlineData(1), InlineData(2)]
		public void ShowReplacesOrAppendsItsKindAndClearsOthersOnlyWhenAsked(int kind)
		{
			MessagePanel p=Filled();
			string own=Texts(p)[kind];
			Show[kind](p,"a",false,false);
			// Without clearing, the new message is appended after a space: own "i" plus "a" gives
			// "i a".
			Assert.Equal(Expected("i","e","w",kind,own+" a"),Texts(p));
			Show[kind](p,"b",true,false);
			Assert.Equal(Expected("i","e","w",kind,"b"),Texts(p));
			Show[kind](p,"c",false,true);
			// Clearing the other kinds empties them while the own text keeps appending: "b"
			// becomes "b c".
			Assert.Equal(Expected("","","",kind,"b c"),Texts(p));

			p=Filled();
			// The shorter overloads also empty the other kinds; the one-argument form also
			// replaces the own text rather than appending.
			Show2[kind](p,"d",false);
			Assert.Equal(Expected("","","",kind,own+" d"),Texts(p));
			p=Filled();
			Show1[kind](p,"f");
			Assert.Equal(Expected("","","",kind,"f"),Texts(p));
		}

		[Theory]
		[InlineData(MessagePanel.clearType.Information,"i","","")]
		[InlineData(MessagePanel.clearType.Error,"","e","")]
		[InlineData(MessagePanel.clearType.Warning,"","","w")]
		public void ClearOfAKindClearsTheOtherKinds(MessagePanel.clearType type,string i,string e,string w)
		{
			MessagePanel p=Filled();
			// A kind-specific Clear keeps that kind's text, empties the rest and leaves the panel
			// visible.
			p.Clear(type);
			Assert.Equal(new[]{i,e,w},Texts(p));
			Assert.True(p.Visible);
		}

		[Theory, InlineData(0), InlineData(1), InlineData(2)]
		public void ClearNoneClearsAllAndHidesThePanelUntilAShow(int kind)
		{
			MessagePanel p=Filled();
			p.Clear(MessagePanel.clearType.None);
			Assert.Equal(new[]{"","",""},Texts(p));
			// None empties every text and hides the panel; any later Show makes it visible again.
			Assert.False(p.Visible);
			Show1[kind](p,"x");
			Assert.True(p.Visible);
		}
	}
}
