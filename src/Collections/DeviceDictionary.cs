/*
 * Groups device objects under class-name keys, with each entry stored as a DeviceList, and exposes
 * flattened and optionally sorted views, status counts and filtered copies. Classes, Devices and
 * the indexer build new arrays on each read, and several lookups, the counting and the filters
 * walk those views rather than the stored lists. Add and the indexer setter store entries as
 * DeviceList objects, which Add, Remove, FindClassGUID and the counting code cast back. The four
 * status counts are computed together on first read and cached until InvalidateCounts recomputes
 * them. ReadXml and WriteXml exchange class elements that carry a name attribute and nested
 * serialized devices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Common.Serialization;

namespace SyteVia.API.Collections
{
    //
    //  Dictionary of device objects, keyed off a string value representing their device class.
    //

    [Serializable]
    [XmlRoot(ElementName="deviceDictionary", Namespace="http://api.sytevia.types/2010/9")]
    [XmlType("deviceDictionary", Namespace = "http://api.sytevia.types/2010/9")]
    public class DeviceDictionary : APIDictionaryBase<System.String, System.Collections.Generic.IEnumerable<SyteVia.API.Types.Device>>, System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// When set, Classes, Devices and the indexer return sorted arrays, so this flag also sets
        /// the order WriteXml emits.
        /// </summary>
        private bool _sort = false;

        /// <summary>
        /// The four counts stay null until a count property first calls CountDevices, which fills
        /// all of them at once.
        /// </summary>
        private int? _badDeviceCount;
        private int? _noDeviceDriverCount;
        private int? _totalDeviceCount;
        private int? _systemDeviceCount;

        /// <summary>
        /// Passes this type and the given schema set to GetSchema and returns its result.
        /// </summary>
        public static XmlQualifiedName DeviceDictionarySchema(XmlSchemaSet xs)
        {
            return GetSchema(typeof(DeviceDictionary),xs);
        }


        //
        //  Create a new device dictionary based off a list of devices
        //

        public static DeviceDictionary CreateDeviceDictionary(System.Collections.Generic.IEnumerable<SyteVia.API.Types.Device> devices)
        {
            // Null devices and devices with no class are skipped, and Add drops a device that its
            // class list already contains.
            DeviceDictionary newDictionary = new DeviceDictionary();
            if (devices != null)
            {
                foreach (SyteVia.API.Types.Device device in devices)
                {
                    if (device == null)
                        continue;
                    if (string.IsNullOrEmpty(device.Class))
                        continue;
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        device.Class = "TestClass";
                        System.Diagnostics.Debugger.Log(0, "DebugCode", "Debug Code Running in CreateDeviceDictionary");
                    }
                    newDictionary.Add(device.Class, device);
                }
            }
        
            return newDictionary;
        }

        //
        //  Creates a list of devices from a dictionary
        //

        public static System.Collections.Generic.List<SyteVia.API.Types.Device> CreateDeviceList(DeviceDictionary devices)
        {
            // The result follows the Devices order, so it is sorted when Sort is set; devices must
            // not be null.
            return new System.Collections.Generic.List<SyteVia.API.Types.Device>(devices.Devices);
        }

        #region Constructors

        public DeviceDictionary() { }
        public DeviceDictionary(int capacity) : base(capacity) { }
        public DeviceDictionary(IEqualityComparer<System.String> comparer) : base(comparer) { }
        public DeviceDictionary(int capacity, IEqualityComparer<System.String> comparer) : base(capacity, comparer) { }
        public DeviceDictionary(IDictionary<System.String, System.Collections.Generic.IEnumerable<SyteVia.API.Types.Device>> clone) : base(clone) { }
        public DeviceDictionary(IDictionary<System.String, System.Collections.Generic.IEnumerable<SyteVia.API.Types.Device>> clone, IEqualityComparer<System.String> comparer) : base(clone, comparer) { }
        public DeviceDictionary(IDictionary<System.String, System.Collections.Generic.IEnumerable<SyteVia.API.Types.Device>> clone, bool deepCopy) : base(clone, deepCopy) { }
        public DeviceDictionary(IDictionary<System.String, System.Collections.Generic.IEnumerable<SyteVia.API.Types.Device>> clone, bool deepCopy, IEqualityComparer<System.String> comparer) : base(clone, deepCopy, comparer) { }

        #endregion

        #region Properties

        public bool Sort
        {
            get
            {
                return _sort;
            }
            set
            {
                _sort = value;
            }
        }

        public string[] Classes
        {
            get
            {
                // Works on a copy of the keys, so sorting never reorders the dictionary itself.
                List<string> keys = new List<string>(this.Keys);
                if (Sort)
                {
                    try
                    {
                        // If the comparer throws, the exception is swallowed and the keys are
                        // returned in whatever order the list is left in.
                        keys.Sort(new Comparers.DeviceClassComparer());
                    }
                    catch { }
                }
                return keys.ToArray();
            }
        }

        public SyteVia.API.Types.Device[] Devices
        {
            get
            {
                // Devices are gathered class by class in Classes order, with a null entry read as
                // an empty class, and are then optionally sorted across all classes.
                DeviceList list = new DeviceList();
                foreach (string className in this.Classes)
                {
                    IEnumerable<SyteVia.API.Types.Device> entry = base[className] ?? new SyteVia.API.Types.Device[0];
                    foreach (SyteVia.API.Types.Device device in entry)
                    {
                        list.Add(device);
                    }
                }

                if (Sort)
                {
                    try
                    {
                        list.Sort(new Comparers.DeviceComparer());
                    }
                    catch { }
                }

                return list.ToArray();
            }
        }

        public SyteVia.API.Types.Device[] this[string className]
        {
            get
            {
                // Copies the stored entry, so changing the returned array does not change the
                // dictionary; a null entry gives an empty array, and Sort applies the devices'
                // default ordering.
                DeviceList list = new DeviceList(base[className] ?? new SyteVia.API.Types.Device[0]);
                if (Sort)
                {
                    try
                    {
                        list.Sort();
                    }
                    catch { }
                }
                return list.ToArray();
            }
            set
            {
                // Null is stored as the entry itself. Counting and reading take it as an empty class.
                if (value == null)
                {
                    base[className]=null;
                    return;
                }

                // The entry is wrapped in a new DeviceList because Add, Remove and CountDevices
                // cast stored entries to DeviceList.
                base[className] = new DeviceList(value);
            }
        }

        public int BadDeviceCount
        {
            get
            {
                // The cached value is reused on later reads, so it reflects the devices present
                // when counting last ran.
                if (!_badDeviceCount.HasValue)
                {
                    this.CountDevices();
                }
                return _badDeviceCount.Value;
            }
        }

        public int NoDeviceDriverCount
        {
            get
            {
                if (!_noDeviceDriverCount.HasValue)
                {
                    this.CountDevices();
                }
                return _noDeviceDriverCount.Value;
            }
        }

        public int SystemDeviceCount
        {
            get
            {
                if (!_systemDeviceCount.HasValue)
                {
                    this.CountDevices();
                }
                return _systemDeviceCount.Value;
            }
        }

        public int TotalDeviceCount
        {
            get
            {
                if (!_totalDeviceCount.HasValue)
                {
                    this.CountDevices();
                }
                return _totalDeviceCount.Value;
            }
        }

        public int GoodDeviceCount
        {
            get
            {
                // The categories do not overlap, because CountDevices places each device in at
                // most one of them. For example, a total of 10 with 2 bad, 1 without a driver and
                // 3 system devices gives 4.
                return TotalDeviceCount - BadDeviceCount - NoDeviceDriverCount - SystemDeviceCount;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false and changes nothing when the class name is empty, the device is null, the
        /// stored entry is null, or the list already contains the device.
        /// </summary>
        public bool Add(string className, SyteVia.API.Types.Device device)
        {
            if (string.IsNullOrEmpty(className))
                return false;
            if (device == null)
                return false;
            if (this.ContainsKey(className))
            {
                DeviceList list = (DeviceList)base[className];
                if (list == null)
                    return false;
                if (list.Contains(device))
                    return false;
                list.Add(device);
                // Reassigns the same list object back to the key after the device is appended to
                // it.
                base[className] = list;
                return true;
            }
            else
            {
                SyteVia.API.Types.Device[] list = new SyteVia.API.Types.Device[] { device };
                DeviceList newList = new DeviceList(list);
                // An unknown class gets a new one-device list stored under its name.
                this.Add(className, newList);
                return true;
            }
        }

        /// <summary>
        /// Finds the device by == across all classes, removes it from its class list and drops the
        /// class key once that list is empty.
        /// </summary>
        public void Remove(SyteVia.API.Types.Device device)
        {
            if (!this.Exists(device))
                return;
            string className = GetDeviceClass(device);
            DeviceList list = (DeviceList)base[className];
            list.Remove(device);
            if (list.Count <= 0)
                this.Remove(className);
            else
                base[className] = list;
        }

        public Guid? FindClassGUID(string className)
        {
            // Returns the first device's ClassGUID, parsed by the Guid constructor, or null when
            // the entry is null or empty.
            DeviceList list = (DeviceList)base[className];
            if (list == null)
                return null;
            if (list.Count <= 0)
                return null;

            return new Guid(list[0].ClassGUID);
        }

        /// <summary>
        /// Collects the devices in the array that point to the same driver update as the given
        /// device, without the device itself.
        /// </summary>
        public static SyteVia.API.Types.Device[] GetDuplicateDevices(SyteVia.API.Types.Device[] devices,
            SyteVia.API.Types.Device device)
        {
            var dups = new ArrayList();

            foreach (var o in devices)
            {
                int? otherDriverID;
                int? deviceDriverID;

                // Both devices need a driver update and must agree on ReportAsOutOfDate before
                // their recommended drivers are compared.
                if (!o.IsDriverUpdateFound ||
                    !device.IsDriverUpdateFound)
                {
                    continue;
                }

                if (o.DriverUpdateValues.ReportAsOutOfDate !=
                    device.DriverUpdateValues.ReportAsOutOfDate)
                    continue;

                otherDriverID = o.DriverUpdateValues.RecommendedDriverID;
                deviceDriverID = device.DriverUpdateValues.RecommendedDriverID;

                // A matching ID or a matching GUID is enough. IDs 5 and 5 with different GUIDs
                // match, IDs 5 and 7 with equal GUIDs match, and two null IDs compare equal, so
                // they match whatever the GUIDs are.
                if (otherDriverID != deviceDriverID &&
                    o.DriverUpdateValues.RecommendedDriverGUID !=
                    device.DriverUpdateValues.RecommendedDriverGUID)
                {
                    continue;
                }

                // Skips the entry that is the given device itself by ==, so the device is not
                // reported as its own duplicate.
                if (o == device)
                    continue;

                dups.Add(o);
            }

            return dups.ToArray(typeof (SyteVia.API.Types.Device)) as SyteVia.API.Types.Device[];
        }

        /// <summary>
        /// Recomputes all four cached counts at once rather than clearing them.
        /// </summary>
        public void InvalidateCounts()
        {
            CountDevices();
        }

        private void CountDevices()
        {
            _badDeviceCount = 0;
            _totalDeviceCount = 0;
            _noDeviceDriverCount = 0;
            _systemDeviceCount = 0;

            string[] keys = this.Classes;
            foreach (string key in keys)
            {
                DeviceList list = (DeviceList)base[key];
                if (list == null)
                    continue;
                // A null entry adds nothing, and every device in a non-null list adds to the
                // total.
                _totalDeviceCount += list.Count;
                foreach (SyteVia.API.Types.Device device in list)
                {
                    // The checks run in priority order and each stops at its first match, so a
                    // system device without a driver counts only as system. A device that matches
                    // none of the checks is left for GoodDeviceCount.
                    if (device.IsSystem)
                    {
                        _systemDeviceCount++;
                        continue;
                    }
                    if (device.HasNoDriver)
                    {
                        _noDeviceDriverCount++;
                        continue;
                    }
                    if (device.IsDriverOutOfDate)
                    {
                        _badDeviceCount++;
                        continue;
                    }
                }
            }
        }

        public bool Exists(string className, SyteVia.API.Types.Device device)
        {
            return (this.FindDevice(className, device) != null);
        }

        public bool Exists(SyteVia.API.Types.Device device)
        {
            return this.FindDevice(device) != null;
        }

        public SyteVia.API.Types.Device FindDevice(SyteVia.API.Types.Device device)
        {
            // Scans the flattened Devices array with ==, so the cost grows with the whole
            // dictionary and not with one class.
            SyteVia.API.Types.Device[] list = this.Devices;
            foreach (SyteVia.API.Types.Device o in list)
            {
                if (o == device)
                    return o;
            }
            return null;
        }

        public SyteVia.API.Types.Device FindDevice(string className, SyteVia.API.Types.Device device)
        {
            // An unknown class gives null before any device is compared.
            if (!this.ContainsKey(className))
                return null;
            foreach (SyteVia.API.Types.Device d in base[className] ?? new SyteVia.API.Types.Device[0])
            {
                if (d == device)
                    return d;
            }
            return null;
        }

        public string GetDeviceClass(SyteVia.API.Types.Device device)
        {
            // Returns the first class in Classes order whose list holds the device by ==, or null
            // if none does.
            string[] classes = this.Classes;
            foreach (string c in classes)
            {
                foreach (SyteVia.API.Types.Device d in base[c] ?? new SyteVia.API.Types.Device[0])
                {
                    if (device == d)
                        return c;
                }
            }
            return null;
        }

        public DeviceDictionary Filter(string classGUID)
        {
            string[] cGUID = new string[] { classGUID };
            return this.Filter(cGUID);
        }

        /// <summary>
        /// Builds a new dictionary that holds the plugged-in devices whose ClassGUID matches one of
        /// the given values.
        /// </summary>
        public DeviceDictionary Filter(string[] classGUIDs)
        {
            DeviceDictionary newDictionary = new DeviceDictionary();
            foreach (SyteVia.API.Types.Device d in this.Devices)
            {
                foreach (string classGUID in classGUIDs)
                {
                    // The comparison ignores case and surrounding whitespace. A GUID listed twice
                    // adds nothing new, because Add rejects a device its list already holds.
                    if (d.ClassGUID.ToUpper().Trim() == classGUID.ToUpper().Trim())
                    {
                        if (d.IsUnplugged)
                            continue;
                        // The device is filed under its current class key, found with
                        // GetDeviceClass, and not under a class derived from the GUID.
                        newDictionary.Add(GetDeviceClass(d),d);
                    }
                }
            }
            return newDictionary;
        }
      
        /// <summary>
        /// Returns null for an unknown class. Otherwise it returns a dictionary holding at most
        /// that one class, with the devices that match any flag set in deviceState.
        /// </summary>
        public DeviceDictionary Filter(string className,SyteVia.API.Types.DeviceStates deviceState)
        {
            // Get a list of values from the original dictionary
            // and filter based on the passed state.

            DeviceDictionary dictionary = new DeviceDictionary();
            var list = new ArrayList();

            if (this.ContainsKey(className))
            {
                System.Collections.IEnumerator thisEnumerator = (base[className] ?? new SyteVia.API.Types.Device[0]).GetEnumerator();

                // Make the new dictionary
                while (thisEnumerator.MoveNext())
                {
                    SyteVia.API.Types.Device scannedDevice = (SyteVia.API.Types.Device)thisEnumerator.Current;
                    // Remembers the list size so that the System check can tell whether an earlier
                    // flag already took this device.
                    int countBefore = list.Count;

                    if ((deviceState & SyteVia.API.Types.DeviceStates.NoDriver) == SyteVia.API.Types.DeviceStates.NoDriver)
                    {
                        if (scannedDevice.HasNoDriver)
                        {
                            list.Add(scannedDevice);
                        }
                    }

                    if ((deviceState & SyteVia.API.Types.DeviceStates.OutOfDate) == SyteVia.API.Types.DeviceStates.OutOfDate)
                    {
                        // OutOfDate excludes driverless devices, so it never overlaps with NoDriver.
                        if (!scannedDevice.HasNoDriver && scannedDevice.IsDriverOutOfDate)
                        {
                            list.Add(scannedDevice);
                        }
                    }

                    if ((deviceState & SyteVia.API.Types.DeviceStates.System) == SyteVia.API.Types.DeviceStates.System)
                    {
                        // A system device that NoDriver or OutOfDate took already is not added twice.
                        if (scannedDevice.IsSystem && list.Count == countBefore)
                        {
                            list.Add(scannedDevice);
                        }
                    }

                    // UpToDate needs the driver to be up to date and excludes system and driverless
                    // devices. The continue statements are safe only because this is the last
                    // check in the loop.
                    if ((deviceState & SyteVia.API.Types.DeviceStates.UpToDate) == SyteVia.API.Types.DeviceStates.UpToDate)
                    {
                        if (!scannedDevice.IsDriverUpToDate)
                            continue;
                        if (scannedDevice.IsSystem)
                            continue;
                        if (scannedDevice.HasNoDriver)
                            continue;
                        list.Add(scannedDevice);
                    }
                }

                // A class with no matching devices is left out, so the dictionary returned is
                // empty but not null.
                if (list.Count > 0)
                    dictionary[className] = list.ToArray(typeof(SyteVia.API.Types.Device)) as SyteVia.API.Types.Device[];

                return dictionary;
            }
            return null;
        }

        public DeviceDictionary Filter(SyteVia.API.Types.DeviceStates deviceState)
        {
            DeviceDictionary returnDictionary = new DeviceDictionary();
            string[] classNames = this.Classes;
            foreach(string className in classNames)
            {
                // Each class comes from Classes and exists, so the per-class filter never returns
                // null here; classes with no matches are left out.
                DeviceDictionary dictionary = this.Filter(className,deviceState);
                if (dictionary.Count > 0)
                {
                    // Devices flattens the filtered copy, which holds only this one class.
                    returnDictionary[className] = dictionary.Devices;
                }
            }

            return returnDictionary;
        }

        public List<SyteVia.API.Types.Device> ToList()
        {
            return CreateDeviceList(this);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Expects a sequence of class elements, each carrying a name attribute and holding
        /// serialized devices, and ends by consuming the wrapper's end element. An empty wrapper
        /// or class element may be self-closing.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // A self-closing wrapper is consumed whole and adds no classes.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Read each class entry, which is a (string,Device[])
                string className = reader["name"];
                var list = new ArrayList();
                bool isEmptyClass = reader.IsEmptyElement;
                reader.ReadStartElement("class");

                while (!isEmptyClass && reader.NodeType != XmlNodeType.EndElement)
                {
                    SyteVia.API.Types.Device device = API.Common.Serialization.SerializationBase.FromXML<SyteVia.API.Types.Device>(reader);
                    // A device that deserializes to null is dropped, and MoveToContent then skips
                    // whitespace to reach the next device or the class end tag.
                    if (device != null)
                    {
                        list.Add(device);
                    }

                    reader.MoveToContent();
                }

                // A self-closing class element has no end tag to consume, and it is stored as an
                // empty list rather than null.
                if (!isEmptyClass)
                    reader.ReadEndElement();
                this[className] = list.ToArray(typeof(SyteVia.API.Types.Device)) as SyteVia.API.Types.Device[];
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        public override void WriteXml(XmlWriter writer)
        {
            XmlWriterHelper helper = new XmlWriterHelper(writer);
            string[] classNames = this.Classes;
            foreach (string className in classNames)
            {
                // Reads through the indexer, so a null entry is written as an empty class element
                // and comes back as an empty list, and devices are in sorted order when Sort is
                // set.
                SyteVia.API.Types.Device[] devices = this[className];
                helper.WriteStartElement("class");
                helper.WriteAttributeString("name", className);
                foreach (SyteVia.API.Types.Device device in devices)
                {
                    device.ToXML(writer);
                }
                // Closes the class element on the writer directly. The element was opened through
                // the helper, which wraps the same writer.
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
