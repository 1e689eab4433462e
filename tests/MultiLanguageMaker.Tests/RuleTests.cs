/*
 * Checks the rules that processing builds on: pinyin initials, simplified-to-traditional
 * conversion, file-name cutting and finding a drop-down list by its item text.
 */
using System;
using MultiLanguageMaker;
using Xunit;

namespace MultiLanguageMaker.Tests
{
	/// <summary>
	/// 各功能所依靠的规则
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void ChineseSpellFollowsGB2312Order()
		{
			//每个字母边界两边各一个字，一级汉字的最后一个字，二级汉字和非汉字不变
			Assert.Equal("ABGHYZZ亍a-1",Chinese.ToChineseSpell("澳芭过哈孕匝座亍a-1"));
		}

		[Fact]
		public void ConvertChangesOnlySimplifiedCharacters()
		{
			// ASCII and characters that are the same in both scripts, such as 中文, pass through
			// unchanged.
			Assert.Equal("<data name=\"JTZWZY0\">\n\t\t<value>簡體中文資源</value>",
				LanguageConvert.ConvertGB2312ToBig5("<data name=\"JTZWZY0\">\n\t\t<value>简体中文资源</value>"));
		}

		[Theory]
		[InlineData(@"C:\web\Name","Name")]
		[InlineData("/web/Name","Name")]
		[InlineData("Name","Name")]
		[InlineData("/web/","")]
		public void GetFileNameCutsAtLastSeparator(string strPath,string strName)
		{
			Assert.Equal(strName,Common.GetFileName(strPath));
		}

		[Fact]
		public void DropDownListIsFoundByItemText()
		{
			Form1 form = new Form1();
			form.GetDropDownList("<asp:DropDownList id=\"ddlType\" runat=\"server\"><asp:ListItem Value=\"1\">办公</asp:ListItem></asp:DropDownList>\r\n"
				+"<asp:DropDownList id=\"ddlSex\" runat=\"server\"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList>");
			Assert.Equal(2,form.alDropDownLit.Count);
			// STRINArrayList returns the list entry whose items contain the text, and that entry's
			// ToString gives ID$item….
			Assert.Equal("ddlSex$男$女",form.STRINArrayList("女",form.alDropDownLit,"DropDownList").ToString());
			// A ListItem with attributes is still matched, and the stored instance itself is
			// returned.
			Assert.Same(form.alDropDownLit[0],form.STRINArrayList("办公",form.alDropDownLit,"DropDownList"));
			form.Dispose();
		}
	}
}
