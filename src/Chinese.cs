/*
 * Turns each first-level GB2312 Chinese character into the capital first letter of its pinyin. It
 * does this by finding which letter's code range the character's two-byte GB2312 code falls in.
 */
using System;
using System.Text;

namespace MultiLanguageMaker
{
	/// <summary>
	/// 汉字转拼音首字母
	/// </summary>
	public class Chinese
	{
		//GB2312一级汉字按拼音排序，这是各字母的第一个区位码，最后一个是一级汉字的结束（D7F9）之后
		private static int[] iAreaCode = {0xB0A1,0xB0C5,0xB2C1,0xB4EE,0xB6EA,0xB7A2,0xB8C1,0xB9FE,0xBBF7,0xBFA6,0xC0AC,0xC2E8,
											 0xC4C3,0xC5B6,0xC5BE,0xC6DA,0xC8BB,0xC8F6,0xCBFA,0xCDDA,0xCEF4,0xD1B9,0xD4D1,0xD7FA};
		//没有I、U、V开头的拼音
		private static string strLetter = "ABCDEFGHJKLMNOPQRSTWXYZ";

		/// <summary>
		/// 每个汉字换成它拼音的大写首字母，其他字符不变。
		/// </summary>
		public static string ToChineseSpell(string strText)
		{
			Encoding gb2312 = Encoding.GetEncoding("GB2312");
			StringBuilder sb = new StringBuilder(strText);
			for(int i=0;i<sb.Length;i++)
			{
				byte[] bytes = gb2312.GetBytes(sb[i].ToString());
				if(bytes.Length==2)
				{
					// The two GB2312 bytes form one big-endian number, so it can be compared with
					// the range starts in iAreaCode.
					int iCode = bytes[0]*256+bytes[1];
					// strLetter has 23 letters and iAreaCode has 24 bounds, so iAreaCode[j+1]
					// never overruns. A code equal to 0xB0C5 matches j=1 and becomes 'B'. A code
					// below 0xB0A1, or at or above 0xD7FA, matches nothing and keeps its original
					// character.
					for(int j=0;j<strLetter.Length;j++)
					{
						if(iCode>=iAreaCode[j] && iCode<iAreaCode[j+1])
							sb[i] = strLetter[j];
					}
				}
			}
			return sb.ToString();
		}
	}
}
