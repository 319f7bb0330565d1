using System;
using System.Collections.Generic;

namespace SyteVia.API.Common.Types
{
	/// <summary>
	/// A list whose copy constructor can clone the items.
	/// </summary>
	[Serializable]
	public abstract class CloneableListBase<T> : List<T> where T : class
	{
		public CloneableListBase()
			: base()
		{
		}

		public CloneableListBase(int capacity)
			: base(capacity)
		{
		}

		public CloneableListBase(IEnumerable<T> clone)
			: base(clone)
		{
		}

		/// <summary>
		/// With deepCopy, each item that is ICloneable is cloned; the others are shared.
		/// </summary>
		public CloneableListBase(IEnumerable<T> clone, bool deepCopy)
			: base()
		{
			foreach (T item in clone)
			{
				Add(deepCopy && item is ICloneable ? (T)((ICloneable)item).Clone() : item);
			}
		}
	}
}
