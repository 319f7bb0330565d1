using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SyteVia.API.Common.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace SyteVia.API.Types
{
	/// <summary>
	/// An abstract class to which Manufacturers, ProductLines, and Models all extend. Defines a common set of properties
	/// for all three to make dealing with them a bit easier.
	/// </summary>
	/// <datestamp>10/7/2010</datestamp>
	[XmlRoot("manProdModBase", Namespace = "http://api.sytevia.types/2010/9")]
	[XmlInclude(typeof (Model))]
	[XmlInclude(typeof (ProductLine))]
	[XmlInclude(typeof (Manufacturer))]
	[Serializable]
	public abstract class ManProdModBase : APIIdentifiableBase
	{
		#region Private Vars

		private string _Name;
		private string _FullName;
		private ManufacturerTypes _ManufacturerType;

		#endregion

		#region Public Methods
		
		/// <summary>
		/// Used to return the Xml Schema for this element.
		/// </summary>
		/// <param name="xs">The XmlSchemaSet that the DataContractSerializer will be building</param>
		/// <returns>The QName of the XmlType for this DataContract</returns>
		public static XmlQualifiedName ManProdModBaseSchema(XmlSchemaSet xs)
		{
			return APIBase.GetSchema(typeof (ManProdModBase), xs);
		}

		/// <summary>
		/// A common place to compare any two ManproductModels in case there is ever logic to change how it is compared
		/// for equality
		/// </summary>
		/// <param name="type1"></param>
		/// <param name="type2"></param>
		/// <returns></returns>
		/// <datestamp>Friday, March 04, 2011</datestamp>
		public static bool CompareManufacturerTypes(ManufacturerTypes type1, ManufacturerTypes type2)
		{
			// Every overload widens its arguments to nullable and calls the nullable pair, so
			// equality rules live in one place.
			return CompareManufacturerTypes((ManufacturerTypes?) type1, (ManufacturerTypes?) type2);
		}

		/// <summary>
		/// A common place to compare any two ManproductModels in case there is ever logic to change how it is compared
		/// for equality
		/// </summary>
		/// <param name="type1"></param>
		/// <param name="type2"></param>
		/// <returns></returns>
		/// <datestamp>Friday, March 04, 2011</datestamp>
		public static bool CompareManufacturerTypes(ManufacturerTypes? type1, ManufacturerTypes type2)
		{
			return CompareManufacturerTypes(type1, (ManufacturerTypes?) type2);
		}

		/// <summary>
		/// A common place to compare any two ManproductModels in case there is ever logic to change how it is compared
		/// for equality
		/// </summary>
		/// <param name="type1"></param>
		/// <param name="type2"></param>
		/// <returns></returns>
		/// <datestamp>Friday, March 04, 2011</datestamp>
		public static bool CompareManufacturerTypes(ManufacturerTypes? type1, ManufacturerTypes? type2)
		{
			if (!type1.HasValue)
			{
				// Two nulls count as equal. A null compared with any value is unequal.
				return !type2.HasValue;
			}

			// Two values are equal only when both are present and they match. A null compared with
			// a non-null is always false.
			return !type2.HasValue ? false : type1.Value == type2.Value;
		}

		/// <summary>
		/// A common place to compare any two ManproductModels in case there is ever logic to change how it is compared
		/// for equality
		/// </summary>
		/// <param name="type1"></param>
		/// <param name="type2"></param>
		/// <returns></returns>
		/// <datestamp>Friday, March 04, 2011</datestamp>
		public static bool CompareManufacturerTypes(ManufacturerTypes type1, ManufacturerTypes? type2)
		{
			return CompareManufacturerTypes((ManufacturerTypes?) type1, type2);
		}

		/// <summary>
		/// A common place to get the display caption, given the type of a Man Prod Mod, in case the desired caption display
		/// logic ever changes.
		/// </summary>
		/// <param name="type">the ManufacturerType to get the corresponding caption for</param>
		/// <returns>the caption for the specified ManufacturerType</returns>
		/// <datestamp>Thursday, March 03, 2011</datestamp>
		public static string GetManufacturerTypeCaption(ManufacturerTypes? type)
		{
			if (!type.HasValue)
			{
				return "Manufacturer";
			}

			// Motherboard is the only type with its own caption. Every other value, and null,
			// shows as "Manufacturer".
			return type.Value == ManufacturerTypes.Motherboard ? "Motherboard" : "Manufacturer";
		}

		/// <summary>
		/// A common place to get the display caption, given the type of a Man Prod Mod, in case the desired caption display
		/// logic ever changes.
		/// </summary>
		/// <param name="type">the ManufacturerType to get the corresponding caption for</param>
		/// <returns>the caption for the specified ManufacturerType</returns>
		/// <datestamp>Thursday, March 03, 2011</datestamp>
		public static string GetManufacturerTypeCaptionPlural(ManufacturerTypes? type)
		{
			if (!type.HasValue)
			{
				return "Manufacturers";
			}

			// This mirrors GetManufacturerTypeCaption. Only Motherboard gets its own plural.
			return type.Value == ManufacturerTypes.Motherboard ? "Motherboards" : "Manufacturers";
		}

		/// <summary>
		/// Checks to see if the two lists of man prod mods are equal.
		/// </summary>
		/// <param name="list1">A list of man prod mods</param>
		/// <param name="list2">A second list of man prod mods</param>
		/// <returns>Boolean indicating whether or not the two lists are equal (same ids and equal counts)</returns>
		public static bool CompareManProdMods(IEnumerable<ManProdModBase> list1,
		                                      IEnumerable<ManProdModBase> list2)
		{
			bool passed;

			// get the lists of manprodmods for both request and response
			if ((list1 != null) && (list2 != null))
			{
				// Both inputs are copied into lists so that each sequence is enumerated only once.
				// The counts can then be compared directly.
				List<ManProdModBase> refMMs = new List<ManProdModBase>(list1);
				List<ManProdModBase> savMMs = new List<ManProdModBase>(list2);

				if (refMMs.Count == savMMs.Count)
				{
					if (refMMs.Count > 0)
					{
						// Each saved item takes its first match left in refMMs, so a ref item is
						// counted once. Example: ref {A, B} and saved {A, A} give a junction of one
						// and fail, as B is never matched.
						List<ManProdModBase> junctionMMs = GetJunctionManProdMods(refMMs,
						                                                          savMMs);
						// With equal counts, passing means every saved item found some equal item
						// in the reference list. Equality here is whatever Equals means for these
						// types.
						passed = junctionMMs.Count == savMMs.Count;
					}
					else passed = true;
				}
				else passed = false;
			}
			else
			{
				// Two null lists count as equal. When only one is null, the other must be empty to
				// pass.
				passed = true;

				// enumerate whichever list is present
				IEnumerable<ManProdModBase> otherList = list1 ?? list2;

				if (otherList != null)
				{
					// This only checks whether the present list has at least one item. It stops at
					// the first item rather than enumerating the whole sequence.
					using (var listEnum = otherList.GetEnumerator())
					{
						while (listEnum.MoveNext())
						{
							passed = false;

							break;
						}
					}
				}
			}

			return passed;
		}

		/// <summary>
		/// Gets a junction of two lists of man prod mods.
		/// </summary>
		/// <param name="list1">A list of man prod mods</param>
		/// <param name="list2">A second list of man prod mods</param>
		/// <returns>A list if man prod mods consisting of the items in both list1 and list2</returns>
		public static List<ManProdModBase> GetJunctionManProdMods(IEnumerable<ManProdModBase> list1,
		                                                          IEnumerable<ManProdModBase> list2)
		{
			// generate a list of man prod mods found in both lists
			List<ManProdModBase> refMMs = new List<ManProdModBase>(list1);

			List<ManProdModBase> junctionMMs = new List<ManProdModBase>();
			List<ManProdModBase> requestMMs = new List<ManProdModBase>(list2);

			requestMMs.ForEach(
				(savedMM) =>
					{
						// Find returns the first item in refMMs that is Equals to savedMM. A matched
						// ref item is removed, so duplicates in list2 cannot add it again.
						ManProdModBase refMM = refMMs.Find(
							(x) => Equals(x, savedMM));

						if (refMM != null)
						{
							junctionMMs.Add(refMM);
							refMMs.Remove(refMM);
						}
					});

			return junctionMMs;
		}

		/// <summary>
		/// Gets a list of man prod mods in the first list not found in the second.
		/// </summary>
		/// <param name="list1">A list of man prod mods</param>
		/// <param name="list2">A second list of man prod mods</param>
		/// <returns>A list of man prod mods consisting of the items in the first list not found in the second list.</returns>
		public static List<ManProdModBase> GetExclusiveManProdMods(IEnumerable<ManProdModBase> list1, IEnumerable<ManProdModBase> list2)
		{
			// generate a list of man prod mods not found in the new (saved) list
			List<ManProdModBase> excludedMMs = new List<ManProdModBase>(list1);
			List<ManProdModBase> requestMMs = new List<ManProdModBase>(list2);

			requestMMs.ForEach(
				(savedMM) =>
				{
					// Each item in list2 removes at most one equal item from the copy of list1.
					// Example: list1 {A, A, B} minus list2 {A} gives {A, B}.
					ManProdModBase refMM = excludedMMs.Find(
						(x) => Equals(x, savedMM));

					if (refMM != null)
					{
						excludedMMs.Remove(refMM);
					}
				});

			return excludedMMs;
		}

		#endregion

		#region Public Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ManProdModBase()
		{
		}

		/// <summary>
		/// A constructor that takes and ID
		/// </summary>
		/// <param name="id">An ID to assign</param>
		public ManProdModBase(string id) : base(id)
		{
		}

		/// <summary>
		/// This constructor is here for convenience.
		/// </summary>
		/// <param name="id"></param>
		/// <datestamp>10/27/2010</datestamp>
		public ManProdModBase(string id, string name) : this(id) { _Name = name; }

		/// <summary>
		/// This constructor is here for convenience.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="fullName"></param>
		public ManProdModBase(string id, string name, string fullName) : this(id, name) { _FullName = fullName; }

		#endregion

		#region Public Properties

		/// <summary>
		/// The Guid that identifies this Man/Prod/Mod.
		/// </summary>
		[XmlElement("id", Order = 0)]
		public override string ID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}

		/// <summary>
		/// Name of the Manufacture that this Man/Prod/Mod is associated with. Example:  "Compaq"
		/// </summary>
		[XmlElement("name", Order = 2)]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// The process by which Products or Models are uniquely identified.
		/// </summary>
		[XmlElement("fullName", Order = 3)]
		public virtual string FullName
		{
			get
			{
				return _FullName;
			}
			set
			{
				_FullName = value;
			}
		}

		/// <summary>
		/// The type of Man/Prod/Mod that this object represents
		/// </summary>
		[XmlElement("manufacturerType", Order = 4)]
		public virtual ManufacturerTypes ManufacturerType
		{
			get
			{
				return _ManufacturerType;
			}
			set
			{
				_ManufacturerType = value;
			}
		}

		/// <summary>
		/// Convenience/readability property that indicates if this ManProdMod is a Manufacturer
		/// </summary>
		[XmlIgnore]
		public bool IsManufacturerType
		{
			get
			{
				// ManufacturerType is never null, so this comes down to a plain enum equality.
				return CompareManufacturerTypes(ManufacturerType, ManufacturerTypes.Manufacturer);
			}
		}

		/// <summary>
		/// Convenience/readability property that indicates if this ManProdMod is a Motherboard
		/// </summary>
		[XmlIgnore]
		public bool IsMotherboardType
		{
			get
			{
				return CompareManufacturerTypes(ManufacturerType, ManufacturerTypes.Motherboard);
			}
		}

		/// <summary>
		/// The name of the type to be used for display.
		/// </summary>
		[XmlIgnore]
		public abstract string Caption { get; }

		/// <summary>
		/// The name of the type to be used for display, pluralized.
		/// </summary>
		[XmlIgnore]
		public abstract string CaptionPlural { get; }

		/// <summary>
		/// A convenience method that sets the type only when one is given
		/// </summary>
		/// <param name="type"></param>
		/// <datestamp>10/30/2010</datestamp>
		public void SetManufacturerType(ManufacturerTypes? type)
		{
			// A null leaves the current type as it is and does not reset it to the default enum
			// value.
			if (type.HasValue) { ManufacturerType = type.Value; }
		}

		#endregion

		/// <summary>
		/// This is a deep copy that will create new instances of inherited properties.
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		/// <datestamp>3/24/2011 10:15:24 AM</datestamp>
		public override void CopyFrom(SyteVia.API.Common.Types.CloneableBase o)
		{
			// The base copy runs first. The checks below return early when o is not a
			// ManProdModBase, leaving only the base state copied.
			base.CopyFrom(o);

			if (!(o is ManProdModBase)) return;

			ManProdModBase p = (ManProdModBase) o;

			// This passes through SetManufacturerType, so the virtual ManufacturerType setter of
			// the subclass is used.
			this.SetManufacturerType(p.ManufacturerType);
			this.Name = p.Name;
			this.FullName = p.FullName;
		}

		#region Protected Methods

		/// <summary>
		/// Reads the Item Start element (the subclass)
		/// </summary>
		/// <param name="helper"></param>
		/// <datestamp>10/20/2010</datestamp>
		protected override void ReadXmlItem(XmlReaderHelper helper)
		{
			// Only the three elements owned by this class are handled here. Every other element,
			// including "id", falls through to the base reader.
			switch (helper.LocalName)
			{
				case "name":
					_Name = helper.ReadElementAsString();
					break;
				case "fullName":
					_FullName = helper.ReadElementAsString();
					break;
				case "manufacturerType":
					// The fields are assigned directly, so overrides of the virtual FullName and
					// ManufacturerType setters do not run while reading.
					_ManufacturerType = helper.ReadElementAsEnum<ManufacturerTypes>();
					break;
				default:
					base.ReadXmlItem(helper);
					break;
			}
		}

		/// <summary>
		/// Writes the elements of this Man/Prod/Mod
		/// </summary>
		/// <param name="helper">XmlWriterHelper containing the writer to use.</param>
		/// <datestamp>10/20/2010</datestamp>
		protected override void WriteXml(XmlWriterHelper helper)
		{
			// The element order should stay in step with the XmlElement Order values on the
			// properties. Order 1 is not used in this class.
			helper.WriteElement("id", this.ID);
			helper.WriteElement("name", this.Name);
			helper.WriteElement("fullName", this.FullName);
			helper.WriteElementEnum("manufacturerType", this.ManufacturerType);
		}

		#endregion
	}
}
