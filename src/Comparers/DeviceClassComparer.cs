using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SyteVia.API.Comparers {
	public class DeviceClassComparer : IComparer<string>, IComparer {
		public DeviceClassComparer() { }

		public int Compare(object x, object y) {
			string a = (string) x;
			string b = (string) y;
			return ((IComparer<string>) this).Compare(a, b);
		}

		/// <summary>
		/// Null or empty strings sort first; any string containing a straight double quote or »
		/// sorts after all others. Two such strings compare as plain names.
		/// </summary>
		int IComparer<string>.Compare(string s1, string s2) {
			if(string.IsNullOrEmpty(s1)) return string.IsNullOrEmpty(s2) ? 0 : -1;
			if(string.IsNullOrEmpty(s2)) return 1;
			bool marked1 = s1.Contains("\"") || s1.Contains("»");
			bool marked2 = s2.Contains("\"") || s2.Contains("»");
			if(marked1 != marked2) return marked1 ? 1 : -1;
			
			// Culture-sensitive, case-aware comparison for names alike in their marks.
			return s1.CompareTo(s2);
		}
	}
}
