/*
 * Loads a tag-structured SQL text file from the application base directory on first use, drops
 * comment lines, and parses the child tags of its first top-level tag into a name-to-SQL
 * dictionary cached under one section key. While loading, each fragment has its format
 * placeholders renumbered as indexes. At call time a fragment is looked up by tag name and filled
 * with arguments by the connection object's GetSQL. GetReplacedDeclareSQL then removes the
 * "<<@name=value>>" markers and puts each value in place of its @name references. Both lookup
 * methods call EnsureLoaded before they read the cache.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using MrraJ0V3w4e;
namespace UserPrivilege
{
	/// <summary>
	/// SqlXmlHelper 用sqlXml
	/// </summary>
	public class UPSqlXmlHelper
    {
        public UPConnectHelper connHelper = new UPConnectHelper();

        /// <summary>
        /// Null until EnsureLoaded runs, then holds one section, keyed by an encoded name, that
        /// maps tag names to SQL text.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> configSections = null;
        public UPSqlXmlHelper()
        {
        }

        public string GetUserSelectPart(string strTagName)
        {
            EnsureLoaded();

            // The dictionary indexer throws KeyNotFoundException for an unknown tag, so callers
            // can check HasUserSelectPart first.
            return GetSectionEntry(strTagName, NativeLoader.DecodeBase64Unicode("dQBzAGUAcgBjAHQAcgBsAA=="));
        }

        public string GetUserSelectReplacedSql(string strTagName, params object[] args)
        {
            string sql = GetUserSelectPart(strTagName);
            // Arguments are filled in first and declare markers are resolved after, on the filled
            // text.
            string sql2 = connHelper.GetConn().GetSQL(sql, args);

            return UPSqlXmlHelper.GetReplacedDeclareSQL(sql2);
        }

        private string GetSectionEntry(string tagName, string sectionName)
        {
            return configSections[sectionName][tagName];
        }

        public bool HasUserSelectPart(string strTagName)
        {
            EnsureLoaded();
            return configSections[NativeLoader.DecodeBase64Unicode("dQBzAGUAcgBjAHQAcgBsAA==")].ContainsKey(strTagName);
        }

        void EnsureLoaded()
        {
            // Only the first call reads the file; later calls reuse the cached dictionary.
            if (configSections != null)
                return;

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string content = System.IO.File.ReadAllText(baseDirectory + NativeLoader.DecodeBase64Unicode("QQBwAHAAXwBEAGEAdABhAC8AdQBzAGUAcgBjAHQAcgBsAC4AeABtAGwA"));

            configSections = new Dictionary<string, Dictionary<string,string>>();

            configSections[NativeLoader.DecodeBase64Unicode("dQBzAGUAcgBjAHQAcgBsAA==")] = ParseTags(content);
        }
    
        private string RemoveCommentLines(string text)
        {
            // Splits on three encoded separators and rejoins the kept lines with a single
            // separator, so line endings come out uniform.
            string[] parts = text.Split(new string[]{NativeLoader.DecodeBase64Unicode("CgA="), NativeLoader.DecodeBase64Unicode("DQAKAA=="), NativeLoader.DecodeBase64Unicode("DQA=")}, StringSplitOptions.None);
            string retStr = "";
            foreach (string oneline in parts)
            {
                if (IsCommentLine(oneline))
                    continue;
                retStr += oneline + NativeLoader.DecodeBase64Unicode("CgA=");
            }
            return retStr;
        }

        Dictionary<string, string> ParseTags(string str)
        {
            Dictionary<string, string> dict = new Dictionary<string,string>();
            string content = RemoveCommentLines(str);
            string tagName = null, tagContent = null, rest = null;
            content = content.TrimStart();
            // Only the body of the first top-level tag is parsed and anything after it is ignored.
            // Text that does not start with a tag yields an empty dictionary.
            if (TryParseTag(content,ref tagName, ref tagContent, ref rest))
            {
                content = tagContent;
                while (true)
                {
                    content = content.TrimStart();
                    if (content.Length == 0)
                        break;
                    // One malformed child tag makes the whole parse return null rather than a
                    // partial dictionary.
                    if (!TryParseTag(content, ref tagName, ref tagContent, ref rest))
                        return null;
                    // Surrounding double quotes are trimmed. Add throws ArgumentException if a tag
                    // name appears twice.
                    dict.Add(tagName, ConvertFormatPlaceholders(tagContent.Trim(new char[]{'"'})));
                    content = rest;
                }
            }
            return dict;
        }

        bool TryParseTag(string text, ref string tagName, ref string tagContent, ref string rest)
        {
            string str = text;
            if (!str.StartsWith(NativeLoader.DecodeBase64Unicode("PAA=")))
                return false;
            int index = str.IndexOf('>');
            if (index < 0)
                return false;
            // The name is everything between the first character and the first '>', so any text
            // before that '>' becomes part of the name.
            tagName = str.Substring(1, index - 1);
            int nextTagIndex = str.IndexOf(NativeLoader.DecodeBase64Unicode("PAAvAA==") + tagName + NativeLoader.DecodeBase64Unicode("PgA="));
            if (nextTagIndex < 0)
                return false;
            // For a name of length 3, '>' at 4 and the closing match at 8, the content is
            // Substring(5, 3) and rest starts at 8+3+3=14. The first closing match is used, so a
            // nested tag with the same name ends the outer one early.
            tagContent = str.Substring(tagName.Length + 2, nextTagIndex - tagName.Length - 2);
            rest = str.Substring(nextTagIndex + tagName.Length + 3);
            return true;
        }

        bool IsCommentLine(string line)
        {
            string str = line.TrimStart();
            // A line counts as a comment when its first non-blank text starts with either of two
            // encoded markers.
            if (str.StartsWith(NativeLoader.DecodeBase64Unicode("LwAvAA==")) || str.StartsWith(NativeLoader.DecodeBase64Unicode("LQAtAA==")))
                return true;
            return false;
        }

        /// <summary>
        /// 定义SQL变量时不能给变量赋值.此处实现的功能是:将带有变量赋值处理 的SQL转换为不带赋值的Sql
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static string GetReplacedDeclareSQL(string strSql)
        {
            string str = strSql;
            ArrayList List = new ArrayList();
            while (true)
            {
                int iStart = str.IndexOf("<<@");
                if (-1 == iStart)
                    break;
                int iEnd = str.IndexOf(">>", iStart) + ">>".Length;
                // If no ">>" follows, IndexOf gives -1 and iEnd becomes 1, so the loop stops and
                // the marker stays in the text.
                if (-1 + ">>".Length == iEnd)
                    break;
                string k = str.Substring(iStart, iEnd - iStart);
                int sp = k.IndexOf("=");
                string strRepl = k.Substring("<<@".Length, sp - "<<@".Length);
                // For k="<<@id = 5>>" (length 11, sp=6), strRepl is Substring(3,3)="id " and
                // strValue is Substring(7,2)=" 5"; both are trimmed below. A marker without "="
                // gives sp=-1 and Substring throws.
                string strValue = k.Substring(sp + "=".Length, k.Length - sp - ">>".Length - "=".Length);
                strRepl = strRepl.Trim();
                strValue = strValue.Trim();
                ArrayList Current = new ArrayList();
                Current.Add(strRepl);
                Current.Add(strValue);
                List.Add(Current);
                str = str.Remove(iStart, iEnd - iStart);
            }
            string strReturn = str;

            foreach (ArrayList NameValue in List)
            {
                // \b keeps @id from matching inside @idx. The name goes into the regex unescaped,
                // and the value is read as a replacement pattern, so "$" in it acts as a
                // substitution. Markers are applied in the order they appeared.
                string r = "@" + NameValue[0] as string + "\\b";
                string p = NameValue[1] as string;
                strReturn = Regex.Replace(strReturn, r, p);
            }

            return strReturn;
        }

        
		/// <summary>
		/// 此处功能是解析变量扩充
		/// </summary>
		/// <param name="strSql"></param>
		/// <returns></returns>
        static string ConvertFormatPlaceholders(string strSql)
        {
            string Content = strSql;

            string pattern = NativeLoader.DecodeBase64Unicode("XAAlACgAWwBkAHMAZQBmAF0AfABsAGYAKQA=");
            Regex rx = new Regex(pattern);
            
            int i = 0;
            // Each pass replaces only the first match with {i}, so matches become {0}, {1}, … from
            // left to right.
            while (rx.IsMatch(Content))
            {
                Content = rx.Replace(Content, NativeLoader.DecodeBase64Unicode("ewA=") + i.ToString() + NativeLoader.DecodeBase64Unicode("fQA="),1);
                i++;
            }
            // Afterwards one encoded sequence is replaced by another throughout the text.
            return Content.Replace(NativeLoader.DecodeBase64Unicode("JQAlAA=="), NativeLoader.DecodeBase64Unicode("JQA="));
        }
	}

}
