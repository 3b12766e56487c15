// Stand-in for the Windows Runtime's Windows.Globalization objects: CalendarIdentifiers' statics and
// the Language and GeographicRegion objects that their factories (see Activation) make, answering from .NET's calendar classes,
// CultureInfo and RegionInfo. Only the slots that the first commit calls are filled.
namespace WinRT
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using unsafe StringGetter = delegate* unmanaged<System.IntPtr, System.IntPtr*, int>;

    /// <summary>Slots 6, 8 and 9: the identifiers of the Gregorian, Hijri and Japanese calendars.</summary>
    internal sealed unsafe class CalendarIdentifiersStatics : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable((IntPtr)(StringGetter)(&Gregorian), IntPtr.Zero, (IntPtr)(StringGetter)(&Hijri), (IntPtr)(StringGetter)(&Japanese));

        public CalendarIdentifiersStatics()
            : base(null, GCHandleType.Normal, (typeof(global::Windows.Globalization.ICalendarIdentifiersStatics), s_vtable))
        {
        }

        [UnmanagedCallersOnly]
        static private int Gregorian(IntPtr pThis, IntPtr* value)
        {
            return Identifier(value, typeof(GregorianCalendar));
        }

        [UnmanagedCallersOnly]
        static private int Hijri(IntPtr pThis, IntPtr* value)
        {
            return Identifier(value, typeof(HijriCalendar));
        }

        [UnmanagedCallersOnly]
        static private int Japanese(IntPtr pThis, IntPtr* value)
        {
            return Identifier(value, typeof(JapaneseCalendar));
        }

        static private int Identifier(IntPtr* value, Type calendar)
        {
            *value = McgMarshal.StringToHString(calendar.Name);
            return 0;
        }
    }

    /// <summary>A Language or a GeographicRegion: its DisplayName at ILanguage's slot 7 or IGeographicRegion's slot 10.</summary>
    internal sealed unsafe class DisplayNamed : NativeObject
    {
        static internal readonly IntPtr s_languageVtable = Vtable(IntPtr.Zero, (IntPtr)(StringGetter)(&GetDisplayName));
        static internal readonly IntPtr s_geographicRegionVtable = Vtable(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (IntPtr)(StringGetter)(&GetDisplayName));
        private readonly string m_displayName;

        public DisplayNamed(string runtimeClassName, Type interfaceType, IntPtr vtable, string displayName)
            : base(runtimeClassName, GCHandleType.Normal, (interfaceType, vtable))
        {
            m_displayName = displayName;
        }

        [UnmanagedCallersOnly]
        static private int GetDisplayName(IntPtr pThis, IntPtr* value)
        {
            return Invoke<DisplayNamed>(pThis, named => *value = McgMarshal.StringToHString(named.m_displayName));
        }
    }
}
