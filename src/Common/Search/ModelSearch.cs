using System;
using System.Collections.Generic;
using SyteVia.API.Types;

namespace SyteVia.API.Common.Search
{
	/// <summary>
	/// Finds catalogue models by the words of a search text.
	/// </summary>
	public static class ModelSearch
	{
		/// <summary>
		/// The models whose FullName holds every word of the text, ignoring case; an empty text
		/// finds none.
		/// </summary>
		public static Model[] Search(IEnumerable<Model> models, string searchText)
		{
			List<Model> found = new List<Model>();
			string[] words = (searchText ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return found.ToArray();

			foreach (Model model in models)
			{
				string fullName = model.FullName ?? string.Empty;
				if (Array.TrueForAll(words, delegate(string word) { return fullName.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0; }))
					found.Add(model);
			}
			return found.ToArray();
		}
	}
}
