/*
 * Orders devices by Description, ignoring case, with null devices first. The untyped overload
 * hands any pair that is not two devices to the default comparer, and an exception in either
 * overload yields 0, so the pair is treated as equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SyteVia.API.Types;

namespace SyteVia.API.Comparers {
	public class DeviceComparer : IComparer<Device>, IComparer {
		public DeviceComparer() { }

		public int Compare(object x, object y) {
			if(!(x is Device) || !(y is Device))
				try {
					return Comparer.Default.Compare(x, y);
				} catch {
					return 0;
				}

			Device a = (Device) x;
			Device b = (Device) y;
			return ((IComparer<Device>) this).Compare(a, b);
		}

		int IComparer<Device>.Compare(Device d1, Device d2) {
			try {
				if(ReferenceEquals(d1, null))
					return ReferenceEquals(d2, null) ? 0 : -1;
				if(ReferenceEquals(d2, null))
					return 1;
				if(ReferenceEquals(d1, DBNull.Value))
					return ReferenceEquals(d2, DBNull.Value) ? 0 : -1;
				if(ReferenceEquals(d2, DBNull.Value))
					return 1;
				// The ignore-case comparison uses the current culture, and a null Description
				// sorts before any non-null one.
				return String.Compare(d1.Description, d2.Description, true);
			} catch {
				return 0;
			}
		}
	}
}
