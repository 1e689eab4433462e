/*
 * Parses one asp:DropDownList tag into the control's ID and the inner text of each asp:ListItem.
 * ToString then joins them with '$' so that other code can search the result.
 */
using System;
using System.Collections;

namespace MultiLanguageMaker
{
	/// <summary>
	/// 一个asp:DropDownList标签的ID和各ListItem的文本
	/// </summary>
	public class HBDropDownList
	{
		private string strID;
		private ArrayList alText = new ArrayList();

		public HBDropDownList(string DropDownListTag)
		{
			strID = Form1.GetControlID(DropDownListTag);
			//ListItem的文本
			int ItemStart = DropDownListTag.IndexOf("<asp:ListItem");
			// Each pass takes the text between the item's first '>' and its closing tag. It then
			// searches again after that closing tag. An item with no closing tag ends the scan, so
			// later items are dropped.
			while(ItemStart>=0)
			{
				int TextStart = DropDownListTag.IndexOf(">",ItemStart)+1;
				int ItemEnd = DropDownListTag.IndexOf("</asp:ListItem>",TextStart);
				if(ItemEnd<0)
					break;
				alText.Add(DropDownListTag.Substring(TextStart,ItemEnd-TextStart));
				ItemStart = DropDownListTag.IndexOf("<asp:ListItem",ItemEnd);
			}
		}

		/// <summary>
		/// ID$Text$Text...
		/// </summary>
		public override string ToString()
		{
			// A list with no items yields the ID alone. Items 男 and 女 under ddlSex give
			// "ddlSex$男$女".
			string str = strID;
			for(int i=0;i<alText.Count;i++)
			{
				str += "$"+alText[i].ToString();
			}
			return str;
		}
	}
}
