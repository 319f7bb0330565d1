using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace SyteVia.API.Common
{
	/// <summary>
	/// String clean-up used before text is written or shown.
	/// </summary>
	public static class StringUtility
	{
		/// <summary>
		/// Strips the characters XML 1.0 cannot hold; null stays null.
		/// </summary>
		public static string RemoveInvalidXmlCharacters(this string value)
		{
			if (value == null)
				return null;

			StringBuilder sb = new StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (XmlConvert.IsXmlChar(c))
				{
					sb.Append(c);
				}
				else if (i + 1 < value.Length && XmlConvert.IsXmlSurrogatePair(value[i + 1], c))
				{
					sb.Append(c).Append(value[i + 1]);
					i++;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Drops each word that repeats an earlier one, ignoring case: "Acme Acme Pro" gives
		/// "Acme Pro". Null stays null.
		/// </summary>
		public static string RemoveDuplicateWords(string value)
		{
			if (value == null)
				return null;

			HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			List<string> words = new List<string>();
			foreach (string word in value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
			{
				if (seen.Add(word))
					words.Add(word);
			}
			return string.Join(" ", words);
		}
	}
}
