/*
 * Describes a product line that belongs to a manufacturer and serializes it to and from XML. The
 * manufacturer is created on demand, so the flattened manufacturer ID, name and full-name
 * properties always have an object to read or write. The full name and the manufacturer type are
 * derived from that manufacturer. ReadXmlItem handles the laptop flag and manufacturer elements
 * and passes the rest to the base, and CopyFrom clones the manufacturer rather than sharing it.
 */
namespace SyteVia.API.Types
{
  using System;
  using System.Xml;
  using System.Xml.Schema;
  using System.Xml.Serialization;
  using SyteVia.API.Common;
  using SyteVia.API.Common.Data;
  using SyteVia.API.Common.Search;
  using SyteVia.API.Common.Serialization;
  using SyteVia.API.Common.Types;

  [Serializable]
  [XmlSchemaProvider("ProductLineSchema")]
  [XmlRoot("productLine", Namespace = "http://types.api.example/2010/9")]
  public class ProductLine : ManProdModBase, IXmlSerializable
  {
    #region Schema

    /// <summary>
    /// XmlSchemaProvider names this method for XmlSerializer; it delegates to GetSchema with this
    /// type.
    /// </summary>
    public static XmlQualifiedName ProductLineSchema(XmlSchemaSet xs)
    {
      return GetSchema(typeof(ProductLine), xs);
    }

    /// <summary>
    /// Fixed caption, the same for every manufacturer type passed, including null.
    /// </summary>
    public static string GetProductLineCaption(ManufacturerTypes? type)
    {
      return "Product-Line";
    }

    public static string GetProductLinesCaption(ManufacturerTypes? type)
    {
      return "Product-Lines";
    }

    #endregion

    #region Data Properties

    #region Overrides

    /// <summary>
    /// A stored full name wins. When it is null or empty, the manufacturer's full name, a space and
    /// Name are joined and passed through StringUtility.RemoveDuplicateWords, which may create a
    /// manufacturer through the getter.
    /// </summary>
    [XmlElement("fullName", Order = 2)]
    public override string FullName
    {
      get
      {
        string prefix;
        if (string.IsNullOrEmpty(base.FullName))
        {
          if (Manufacturer == null)
          {
            prefix = "";
          }
          else
          {
            prefix = Manufacturer.FullName + " ";
          }
          return StringUtility.RemoveDuplicateWords(prefix + Name);
        }
        else
        {
          return base.FullName;
        }
      }
      set
      {
        base.FullName = value;
      }
    }

    /// <summary>
    /// Read from the manufacturer, which the getter always supplies; the base value only seeds a
    /// newly created manufacturer. The setter stores the value and pushes it to the manufacturer.
    /// </summary>
    [XmlElement("manufacturerType", Order = 3)]
    public override ManufacturerTypes ManufacturerType
    {
      get
      {
        if (Manufacturer != null)
        {
          return Manufacturer.ManufacturerType;
        }
        else
        {
          return base.ManufacturerType;
        }
      }
      set
      {
        base.ManufacturerType = value;
        if (Manufacturer != null)
        {
          Manufacturer.SetManufacturerType(value);
        }
      }
    }

    #endregion

    /// <summary>
    /// Plain laptop flag; Model combines it with its own flag using OR.
    /// </summary>
    private bool _IsLaptop;
    [XmlElement("isLaptop", Order = 8)]
    public bool IsLaptop
    {
      get
      {
        return _IsLaptop;
      }
      set
      {
        _IsLaptop = value;
      }
    }

    /// <summary>
    /// These flattened manufacturer properties exist for XML. Each resolves Manufacturer, creating
    /// one if none is held.
    /// </summary>
    [XmlElement("manufacturerID", Order = 9)]
    public string ManufacturerID
    {
      get
      {
        return Manufacturer.ID;
      }
      set
      {
        Manufacturer.ID = value;
      }
    }

    [XmlElement("manufacturerName", Order = 10)]
    public string ManufacturerName
    {
      get
      {
        return Manufacturer.Name;
      }
      set
      {
        Manufacturer.Name = value;
      }
    }

    [XmlElement("manufacturerFullName", Order = 11)]
    public string ManufacturerFullName
    {
      get
      {
        return Manufacturer.FullName;
      }
      set
      {
        Manufacturer.FullName = value;
      }
    }

    private Manufacturer _Manufacturer;
    [XmlIgnore]
    public Manufacturer Manufacturer
    {
      get
      {
        // Creates an empty manufacturer on first use, seeded with the base manufacturer type.
        // After null is assigned, the next read creates a new one.
        if (_Manufacturer == null)
        {
          _Manufacturer = new Manufacturer();
          _Manufacturer.SetManufacturerType(base.ManufacturerType);
        }
        return _Manufacturer;
      }
      set
      {
        _Manufacturer = value;
      }
    }

    [XmlIgnore]
    public override string Caption
    {
      get
      {
        return ProductLine.GetProductLineCaption(ManufacturerType);
      }
    }

    [XmlIgnore]
    public override string CaptionPlural
    {
      get
      {
        return ProductLine.GetProductLinesCaption(ManufacturerType);
      }
    }

    #endregion

    #region Instantiation

    public ProductLine()
      : base()
    { }

    public ProductLine(string id)
      : base(id)
    { }

    public ProductLine(string id, string name)
      : base(id, name)
    { }

    /// <summary>
    /// ManufacturerID goes through the getter, so an empty manufacturer is created and given this
    /// ID.
    /// </summary>
    public ProductLine(string id, string name, string manufacturerID)
      : this(id, name)
    {
      ManufacturerID = manufacturerID;
    }

    public ProductLine(string id, string name, string manufacturerID, bool isLaptop)
      : this(id, name, manufacturerID)
    {
      // Sets the field directly, which has the same effect as the IsLaptop setter.
      _IsLaptop = isLaptop;
    }

    public ProductLine(string id, string name, string manufacturerID, bool isLaptop, string fullName)
      : this(id, name, manufacturerID, isLaptop)
    {
      // A null or empty fullName leaves the composed full name in effect.
      FullName = fullName;
    }

    #endregion

    #region Copy

    /// <summary>
    /// Base fields are copied first. When the source is a ProductLine, its manufacturer is cloned
    /// rather than shared, so later edits to either manufacturer stay separate.
    /// </summary>
    public override void CopyFrom(CloneableBase o)
    {
      base.CopyFrom(o);
      if (!(o is ProductLine))
      {
        return;
      }

      var copy = (ProductLine)o;
      Manufacturer = (Manufacturer)copy.Manufacturer.Clone();
      IsLaptop = copy.IsLaptop;
    }

    #endregion

    #region Xml

    /// <summary>
    /// Handles the laptop flag and manufacturer details only; every other element, including
    /// fullName, falls through to the base reader.
    /// </summary>
    protected override void ReadXmlItem(XmlReaderHelper helper)
    {
      switch (helper.LocalName)
      {
        case "isLaptop":
          IsLaptop = helper.ReadElementAsBool();
          break;
        case "manufacturerID":
          ManufacturerID = helper.ReadElementAsString();
          break;
        case "manufacturerName":
          ManufacturerName = helper.ReadElementAsString();
          break;
        case "manufacturerFullName":
          ManufacturerFullName = helper.ReadElementAsString();
          break;
        default:
          base.ReadXmlItem(helper);
          break;
      }
    }

    /// <summary>
    /// Writes base elements first, then the flag and the manufacturer elements that ReadXmlItem
    /// accepts back.
    /// </summary>
    protected override void WriteXml(XmlWriterHelper helper)
    {
      base.WriteXml(helper);
      helper.WriteElement("isLaptop", IsLaptop);
      helper.WriteElement("manufacturerID", ManufacturerID);
      helper.WriteElement("manufacturerName", ManufacturerName);
      helper.WriteElement("manufacturerFullName", ManufacturerFullName);
    }
    #endregion
  }
}
