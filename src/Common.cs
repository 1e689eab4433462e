/*
 * Static helpers wrap text in double quotes, single quotes, quote-plus concatenation patterns or
 * an <%= %> inline expression, and write text to a file, replacing any existing one.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MultiLanguageMaker
{
    public class Common
    {
        #region Constor
        public Common()
        {

        }


        #endregion

        #region General Method
        public static string Quoted(string strText)
        {
            return '\"' + strText + '\"';
        }

        public static string SingleQuoted(string strText)
        {
            return '\'' + strText + '\'';
        }

        public static string SingleQuotedConcat(string strText)
        {
            // For "x" this yields '"+x+"': it closes a double-quoted literal, appends x and
            // reopens the literal, all inside single quotes.
            return "'" + '\"' + "+" + strText + "+" + '\"' + "'";
        }

        public static string Concat(string strText)
        {
            // For "x" this yields "+x+", which splices x into a surrounding double-quoted literal.
            return '\"' + "+" + strText + "+" + '\"';
        }
        public static string InlineExpression(string strText)
        {
            return "<%=" + strText + "%>";
        }

        /// <summary>
        /// An existing file is deleted first, so the file ends up holding only strContext; a
        /// missing directory makes CreateText throw.
        /// </summary>
        public static void CreatFile(string strPath, string strContext)
        {
            if (!File.Exists(strPath))
            {
                using (StreamWriter siteFile = File.CreateText(strPath))
                {
                    siteFile.Write(strContext);
                }
            }
            else
            {
                File.Delete(strPath);
                using (StreamWriter siteFile = File.CreateText(strPath))
                {
                    siteFile.Write(strContext);
                }
            }


        }

        public static string GetFileName(string Path)
        {
            // Cuts at the last '\' or '/'. With neither, LastIndexOfAny returns -1, so the whole path
            // is returned; a trailing separator yields an empty string.
            string strFileName = Path.Substring(Path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            return strFileName;
        }


        #endregion
    }
}
