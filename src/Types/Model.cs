/*
 * Describes a product model that sits under a product line and, through it, a manufacturer, and
 * serializes it to and from XML. The product line is created on demand. The manufacturer comes
 * from a directly set instance if there is one, and otherwise from the product line, so the
 * flattened ID, name and full-name properties all route into those related objects. ReadXmlItem
 * and WriteXml map the flattened properties to XML elements, and CopyFrom deep-clones the product
 * line instead of sharing it.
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
  [XmlSchemaProvider("ModelSchema")]
  [XmlRoot("model", Namespace = "http://types.api.example/2010/9")]
  public class Model : ManProdModBase, IXmlSerializable
  {
    #region Schema

    /// <summary>
    /// XmlSchemaProvider names this method, so XmlSerializer calls it to obtain the schema type; it
    /// delegates to GetSchema with this type.
    /// </summary>
    public static XmlQualifiedName ModelSchema(XmlSchemaSet xs)
    {
      return GetSchema(typeof(Model), xs);
    }

    /// <summary>
    /// Returns the same fixed caption for every manufacturer type passed, including null.
    /// </summary>
    public static string GetModelCaption(ManufacturerTypes? type)
    {
      return "Model";
    }

    public static string GetModelsCaption(ManufacturerTypes? type)
    {
      return "Models";
    }

    /// <summary>
    /// Puts the caption from GetManufacturerTypeCaption in front, joined by one space, giving
    /// "&lt;type caption&gt; Model".
    /// </summary>
    public static string GetModelCaptionFull(ManufacturerTypes? type)
    {
      return string.Format("{0} {1}", GetManufacturerTypeCaption(type), GetModelCaption(type));
    }

    public static string GetModelsCaptionFull(ManufacturerTypes? type)
    {
      return string.Format("{0} {1}", GetManufacturerTypeCaption(type), GetModelsCaption(type));
    }

    #endregion

    #region Properties

    #region Overrides

    /// <summary>
    /// An explicitly stored full name wins. When it is null or empty, the product line's full name,
    /// a space and Name are joined and passed through StringUtility.RemoveDuplicateWords. Because
    /// the ProductLine getter creates a line on demand, reading this can create an empty product
    /// line.
    /// </summary>
    [XmlElement("fullName", Order = 2)]
    public override string FullName
    {
      get
      {
        string prefix;
        if (string.IsNullOrEmpty(base.FullName))
        {
          if (ProductLine == null)
          {
            prefix = "";
          }
          else
          {
            prefix = ProductLine.FullName + " ";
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
    /// Read from the resolved manufacturer, which the Manufacturer getter always supplies; the
    /// value stored in the base only seeds a newly created product line. The setter pushes the type
    /// down to the product line and the manufacturer so all three agree.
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
        if (ProductLine != null)
        {
          ProductLine.SetManufacturerType(value);
        }
        if (Manufacturer != null)
        {
          Manufacturer.SetManufacturerType(value);
        }
      }
    }

    #endregion

    /// <summary>
    /// The model's own laptop flag, kept apart from the product line's flag.
    /// </summary>
    private bool _IsLaptop;
    /// <summary>
    /// Reads true when either this model or its product line is flagged. For example, with the own
    /// flag false and the line true it reads true, so setting false has no visible effect while
    /// ProductLineIsLaptop is true.
    /// </summary>
    [XmlElement("isLaptop", Order = 8)]
    public bool IsLaptop
    {
      get
      {
        return _IsLaptop | ProductLineIsLaptop;
      }
      set
      {
        _IsLaptop = value;
      }
    }

    /// <summary>
    /// These properties flatten the related ProductLine into the model's XML. Each goes through the
    /// ProductLine getter, so touching any of them on a new model creates the line.
    /// </summary>
    [XmlElement("productLineID", Order = 9)]
    public string ProductLineID
    {
      get
      {
        return ProductLine.ID;
      }
      set
      {
        ProductLine.ID = value;
      }
    }

    [XmlElement("productLineName", Order = 10)]
    public string ProductLineName
    {
      get
      {
        return ProductLine.Name;
      }
      set
      {
        ProductLine.Name = value;
      }
    }

    [XmlElement("productLineFullName", Order = 11)]
    public string ProductLineFullName
    {
      get
      {
        return ProductLine.FullName;
      }
      set
      {
        ProductLine.FullName = value;
      }
    }

    [XmlElement("productLineIsLaptop", Order = 12)]
    public bool ProductLineIsLaptop
    {
      get
      {
        return ProductLine.IsLaptop;
      }
      set
      {
        ProductLine.IsLaptop = value;
      }
    }

    private ProductLine _ProductLine;
    [XmlIgnore]
    public ProductLine ProductLine
    {
      // Creates an empty product line on first use and seeds it with the base manufacturer type,
      // so this getter never returns null.
      get
      {
        if (_ProductLine == null)
        {
          _ProductLine = new ProductLine();
          _ProductLine.SetManufacturerType(base.ManufacturerType);
        }
        return _ProductLine;
      }
      set
      {
        // Adopting the line's manufacturer keeps the model and the line on the same object;
        // reading value.Manufacturer may create one on that line. Assigning null keeps the
        // previous manufacturer and lets the getter create a fresh line.
        if (value != null)
        {
          _Manufacturer = value.Manufacturer;
        }
        _ProductLine = value;
      }
    }

    /// <summary>
    /// These manufacturer properties resolve through Manufacturer, so they read and write the
    /// product line's manufacturer unless one was set directly.
    /// </summary>
    [XmlElement("manufacturerID", Order = 13)]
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

    [XmlElement("manufacturerName", Order = 14)]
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

    [XmlElement("manufacturerFullName", Order = 15)]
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
      // A directly set manufacturer takes priority. Otherwise the product line's manufacturer is
      // used, which that getter creates on demand.
      get
      {
        if (_Manufacturer != null)
        {
          return _Manufacturer;
        }
        else
        {
          return ProductLine.Manufacturer;
        }
      }
      set
      {
        _Manufacturer = value;
        // The ProductLine getter never returns null, so this branch always runs. It also creates a
        // product line if none exists, keeping both references on the same manufacturer.
        if (ProductLine != null)
        {
          ProductLine.Manufacturer = value;
        }
      }
    }

    /// <summary>
    /// Captions return fixed text whatever the manufacturer type; CaptionFull and CaptionPluralFull
    /// add the manufacturer-type caption in front.
    /// </summary>
    [XmlIgnore]
    public override string Caption
    {
      get
      {
        return Model.GetModelCaption(ManufacturerType);
      }
    }

    [XmlIgnore]
    public override string CaptionPlural
    {
      get
      {
        return Model.GetModelsCaption(ManufacturerType);
      }
    }

    [XmlIgnore]
    public string CaptionFull
    {
      get
      {
        return Model.GetModelCaptionFull(ManufacturerType);
      }
    }

    [XmlIgnore]
    public string CaptionPluralFull
    {
      get
      {
        return Model.GetModelsCaptionFull(ManufacturerType);
      }
    }

    #endregion

    #region Instantiation

    public Model()
      : base()
    { }

    public Model(string id)
      : base(id)
    { }

    public Model(string id, string name)
      : base(id, name)
    { }

    /// <summary>
    /// ProductLineID is set first, which creates the product line. ManufacturerID then lands on
    /// that line's manufacturer, because no manufacturer was set directly.
    /// </summary>
    public Model(string id, string name, string productLineID, string manufacturerID)
      : this(id, name)
    {
      ProductLineID = productLineID;
      ManufacturerID = manufacturerID;
    }

    public Model(string id, string name, string productLineID, string manufacturerID, bool isLaptop)
      : this(id, name, productLineID, manufacturerID)
    {
      // Writes the own flag directly and leaves the product line's flag untouched.
      _IsLaptop = isLaptop;
    }

    public Model(string id, string name, string productLineID, string manufacturerID, bool isLaptop, string fullName)
      : this(id, name, productLineID, manufacturerID, isLaptop)
    {
      // A null or empty fullName leaves the composed full name in effect.
      FullName = fullName;
    }
    #endregion

    #region Copy

    /// <summary>
    /// Base fields are copied first, and the rest applies only when the source is a Model. The
    /// cloned line goes through the setter, which adopts the clone's manufacturer. IsLaptop
    /// receives the source's combined value, so a source whose line is a laptop gives a true own
    /// flag here.
    /// </summary>
    public override void CopyFrom(CloneableBase o)
    {
      base.CopyFrom(o);
      if (!(o is Model))
      {
        return;
      }

      var copy = (Model)o;
      ProductLine = (ProductLine)copy.ProductLine.Clone();
      IsLaptop = copy.IsLaptop;
    }

    #endregion

    #region Xml

    /// <summary>
    /// The older family element names and the productLine names map onto the same properties.
    /// Unrecognised elements go to the base reader.
    /// </summary>
    protected override void ReadXmlItem(XmlReaderHelper helper)
    {
      switch (helper.LocalName)
      {
        // This sets only the own flag; productLineIsLaptop below sets the line's flag.
        case "isLaptop":
          IsLaptop = helper.ReadElementAsBool();
          break;
        case "familyID":
        case "productLineID":
          ProductLineID = helper.ReadElementAsString();
          break;
        case "familyName":
        case "productLineName":
          ProductLineName = helper.ReadElementAsString();
          break;
        case "familyFullName":
        case "productLineFullName":
          ProductLineFullName = helper.ReadElementAsString();
          break;
        case "familyIsLaptop":
        case "productLineIsLaptop":
          ProductLineIsLaptop = helper.ReadElementAsBool();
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
    /// Writes base elements first, then manufacturer and product-line details using only the
    /// productLine names. isLaptop is written as the combined flag, so reading the result back sets
    /// the own flag from it.
    /// </summary>
    protected override void WriteXml(XmlWriterHelper helper)
    {
      base.WriteXml(helper);
      helper.WriteElement("isLaptop", IsLaptop);
      helper.WriteElement("manufacturerID", ManufacturerID);
      helper.WriteElement("manufacturerName", ManufacturerName);
      helper.WriteElement("manufacturerFullName", ManufacturerFullName);
      helper.WriteElement("productLineID", ProductLineID);
      helper.WriteElement("productLineName", ProductLineName);
      helper.WriteElement("productLineFullName", ProductLineFullName);
      helper.WriteElement("productLineIsLaptop", ProductLineIsLaptop);
    }
    #endregion
  }
}
