namespace SyteVia.API.Types
{
    using SyteVia.API.Common.Types;
    using SyteVia.API.Common;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System;
    
    
    [Serializable()]
    [XmlSchemaProvider("ManufacturerSchema")]
    [XmlRoot("manufacturer", Namespace="http://api.sytevia.types/2010/9")]
    public class Manufacturer : ManProdModBase, IXmlSerializable
    {
        
        /// <summary>
        /// Named by the XmlSchemaProvider attribute above, so renaming this method breaks schema
        /// generation for the type.
        /// </summary>
        public static System.Xml.XmlQualifiedName ManufacturerSchema(XmlSchemaSet xs) {
            return APIBase.GetSchema(typeof(Manufacturer), xs);
        }
        
        /// <summary>Gets the manufacturer caption.<param name="type"><see cref="ManufacturerTypes"/></param></summary>
        public static string GetManufacturerCaption(ManufacturerTypes? type) {
            // The type argument is accepted but not used; every manufacturer type gets the same
            // caption.
            return "Manufacturer";
        }
        
        /// <summary>Gets the manufacturers caption.<param name="type"><see cref="ManufacturerTypes"/></param></summary>
        public static string GetManufacturersCaption(ManufacturerTypes? type) {
            return "Manufacturers";
        }
        
        /// <summary>Default constructor for creation with new </summary>
        public Manufacturer() {
        }
        
        public Manufacturer(string id) : 
                base(id) {
        }
        
        public Manufacturer(string id, string name) : 
                base(id, name) {
        }
        
        [XmlElement("fullName", Order=2)]
        public override string FullName {
            get {
                // An empty stored full name counts as unset, so both null and "" fall back to
                // Name; the getter therefore never returns an empty string while Name is
                // non-empty.
                if (!string.IsNullOrEmpty(base.FullName)) {
                    return base.FullName;
                }
                return this.Name;
            }
            set {
                // The raw value is stored as given, so assigning null or "" restores the fallback
                // to Name.
                base.FullName = value;
            }
        }

        /// <summary>The caption.</summary>
        [XmlIgnore()]
        public override string Caption {
            get {
                return GetManufacturerCaption(ManufacturerType);
            }
        }
        
        /// <summary>The caption plural.</summary>
        [XmlIgnore()]
        public override string CaptionPlural {
            get {
                return GetManufacturersCaption(ManufacturerType);
            }
        }
        
        /// <summary>Copies all property values of o to this instance</summary>
        /// <param name="o">The object to copy the values from</param>
        public override void CopyFrom(CloneableBase o) {
            // A manufacturer holds no fields beyond the base ones.
            base.CopyFrom(o);
        }
    }
}
