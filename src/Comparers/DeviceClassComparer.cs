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
		/// sorts after all others, checking s1 before s2.
		/// </summary>
		int IComparer<string>.Compare(string s1, string s2) {
			if(string.IsNullOrEmpty(s1)) return string.IsNullOrEmpty(s2) ? 0 : -1;
			if(string.IsNullOrEmpty(s2)) return 1;
			// If both contain these marks, s1 wins and returns 1, so the order is not symmetric
			// between them.
			if(s1.Contains("\"")) return 1;
			if(s1.Contains("»")) return 1;
			if(s2.Contains("\"")) return -1;
			if(s2.Contains("»")) return -1;
			
			// Culture-sensitive, case-aware comparison for the remaining plain names.
			return s1.CompareTo(s2);
		}
	}
}
