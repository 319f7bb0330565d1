using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyteVia.API.Comparers;
using SyteVia.API.Types;

namespace SyteVia.API.Collections
{
    [Serializable]
    [XmlType("deviceList", Namespace = "http://api.sytevia.types/2010/9")]
    [XmlRoot("deviceList", Namespace = "http://api.sytevia.types/2010/9")]
    public class DeviceList : APIListBase<Device>
    {
        public static XmlQualifiedName DeviceListSchema(XmlSchemaSet xs)
        {
            return GetSchema(typeof(DeviceList), xs);
        }

        private Int32? _badDeviceCount = null;
        private Int32? _noDeviceDriverCount = null;
        private Int32? _systemDeviceCount = null;

        public DeviceList() : base()
        {
        }

        public DeviceList(Int32 capacity) : base(capacity)
        {
        }

        public DeviceList(IEnumerable<Device> items) : base(items)
        {
        }
        public DeviceList(IEnumerable<Device> items, bool deepCopy) : base(items, deepCopy)
        {
        }

        public Int32 BadDeviceCount
        {
            get
            {
                // Counts are computed lazily on first read and then kept; changes to the list are
                // not reflected until InvalidateCounts is called.
                if (!_badDeviceCount.HasValue)
                {
                    RecalculateCounts();
                }
                return ((Int32)_badDeviceCount);
            }
        }
        public Int32 NoDeviceDriverCount
        {
            get
            {
                if (!_noDeviceDriverCount.HasValue)
                {
                    RecalculateCounts();
                }
                return ((Int32)_noDeviceDriverCount);
            }
        }
        public Int32 SystemDeviceCount
        {
            get
            {
                if (!_systemDeviceCount.HasValue)
                {
                    RecalculateCounts();
                }
                return ((Int32)_systemDeviceCount);
            }
        }
        public Int32 GoodDeviceCount
        {
            get
            {
                // Derived rather than counted; for example 20 devices with 3 outdated, 2 without a
                // driver and 5 system devices gives 10 good devices, and null entries are included
                // among them.
                return (Count - BadDeviceCount - NoDeviceDriverCount - SystemDeviceCount);
            }
        }

        /// <summary>
        /// Recounts immediately instead of clearing the cached values, so the counts match the list
        /// as it stands at the time of the call.
        /// </summary>
        public void InvalidateCounts()
        {
            RecalculateCounts();
        }

        /// <summary>
        /// Each device counts in at most one bucket, checked in this order: system first, then
        /// missing driver, then outdated, so a system device without a driver counts only as a
        /// system device.
        /// </summary>
        private void RecalculateCounts()
        {
            _badDeviceCount = 0;
            _noDeviceDriverCount = 0;
            _systemDeviceCount = 0;
            foreach (Device dev in this)
            {
                if (dev != null) // can be null in edge cases.
                {
                    if (dev.IsSystem)
                    {
                        _systemDeviceCount++;
                    }
                    else if (dev.HasNoDriver)
                    {
                        _noDeviceDriverCount++;
                    }
                    else if (dev.IsDriverOutOfDate)
                    {
                        _badDeviceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the specified Device exists in the Device List.
        /// </summary>
        /// <param name="device">The device to compare.</param>
        public bool Exists(Device device)
        {
            return FindDevice(device) != null;
        }

        /// <summary>
        /// Returns the Device value that matches the Device value.
        /// </summary>
        /// <param name="device">The device to compare.</param>
        public Device FindDevice(Device device)
        {
            Device result = null;
            foreach (Device thisDevice in this)
            {
                // Matches with the == operator, so the result depends on how Device defines
                // equality.
                if (thisDevice == device)
                {
                    result = thisDevice;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Filter by the Device Class GUID
        /// </summary>
        /// <param name="classGUID">classGUID to filter by</param>
        /// <returns>Device value list of filtered items</returns>
        public DeviceList Filter(String classGUID)
        {
            // Wraps the single GUID so both overloads share the same matching rules.
            String[] classGUIDs = { classGUID };
            return Filter(classGUIDs);
        }

        /// <summary>
        /// Filter by the Device Class GUID
        /// </summary>
        /// <param name="classGUIDs">classGUIDs to filter by</param>
        /// <returns>Device value list of filtered items</returns>
        public DeviceList Filter(String[] classGUIDs)
        {
            DeviceList result = new DeviceList();
            foreach (Device device in this)
            {
                // The class GUID comparison ignores case, and unplugged devices are left out. A
                // device matching several entries in classGUIDs is added once for each match.
                for (Int32 index = 0; index < classGUIDs.Length; index++)
                {
                    if (String.Compare(device.ClassGUID, classGUIDs[index], true) == 0)
                    {
                        if (!device.IsUnplugged)
                        {
                            result.Add(device);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Filter by the device state.
        /// </summary>
        /// <param name="deviceState">deviceState to filter by</param>
        /// <returns>Device value list of filtered items</returns>
        public DeviceList Filter(DeviceStates deviceState)
        {
            DeviceList result = new DeviceList();
            foreach (Device device in this)
            {
                // Tests whether the NoDriver flag is set in deviceState; OR-ing it in leaves
                // the value unchanged only when it is already present. A device that fits
                // several of the set flags is added once.
                if ((deviceState == (deviceState | DeviceStates.NoDriver)) && device.HasNoDriver)
                {
                    result.Add(device);
                }
                else if ((deviceState == (deviceState | DeviceStates.OutOfDate)) && !device.HasNoDriver && device.IsDriverOutOfDate)
                {
                    result.Add(device);
                }
                else if ((deviceState == (deviceState | DeviceStates.System)) && device.IsSystem)
                {
                    result.Add(device);
                }
                else if ((deviceState == (deviceState | DeviceStates.UpToDate)) && device.IsDriverUpToDate && !device.IsSystem && !device.HasNoDriver)
                {
                    result.Add(device);
                }
            }
            return result;
        }

        #region Sort and Find

        /// <summary>
        /// Sorts the elements in the entire Device List using the default comparer.
        /// </summary>
        public void Sort()
        {
            // Sorting uses the ordering defined by DeviceComparer.
            Sort(new DeviceComparer());
        }

        #endregion
    }
}
