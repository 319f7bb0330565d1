using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SyteVia.API.Common.Types
{
	/// <summary>
	/// A dictionary whose copy constructor can clone the values, and whose XML form is its
	/// subclass's to write.
	/// </summary>
	[Serializable]
	public abstract class CloneableDictionaryBase<T, U> : Dictionary<T, U>, IXmlSerializable where U : class
	{
		#region Constructors

		public CloneableDictionaryBase()
			: base()
		{
		}

		public CloneableDictionaryBase(int capacity)
			: base(capacity)
		{
		}

		public CloneableDictionaryBase(IEqualityComparer<T> comparer)
			: base(comparer)
		{
		}

		public CloneableDictionaryBase(int capacity, IEqualityComparer<T> comparer)
			: base(capacity, comparer)
		{
		}

		public CloneableDictionaryBase(IDictionary<T, U> clone)
			: base(clone)
		{
		}

		public CloneableDictionaryBase(IDictionary<T, U> clone, IEqualityComparer<T> comparer)
			: base(clone, comparer)
		{
		}

		public CloneableDictionaryBase(IDictionary<T, U> clone, bool deepCopy)
			: this(clone, deepCopy, null)
		{
		}

		/// <summary>
		/// With deepCopy, each value that is ICloneable is cloned; the others are shared.
		/// </summary>
		public CloneableDictionaryBase(IDictionary<T, U> clone, bool deepCopy, IEqualityComparer<T> comparer)
			: base(comparer)
		{
			foreach (KeyValuePair<T, U> pair in clone)
			{
				Add(pair.Key, deepCopy && pair.Value is ICloneable ? (U)((ICloneable)pair.Value).Clone() : pair.Value);
			}
		}

		#endregion

		#region Xml

		public XmlSchema GetSchema()
		{
			return null;
		}

		public abstract void ReadXml(XmlReader reader);

		public abstract void WriteXml(XmlWriter writer);

		#endregion
	}
}
