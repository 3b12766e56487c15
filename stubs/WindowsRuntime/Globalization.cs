// Stand-in for the Windows Runtime's Windows.Globalization objects: CalendarIdentifiers' statics, the
// Language and GeographicRegion factories and their objects, answering from .NET's calendar classes,
// CultureInfo and RegionInfo. Only the slots that the first commit calls are filled.
namespace WinRT
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using unsafe StringGetter = delegate* unmanaged<System.IntPtr, System.IntPtr*, int>;
    using unsafe Creator = delegate* unmanaged<System.IntPtr, System.IntPtr, System.IntPtr*, int>;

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

    /// <summary>Slot 6, CreateLanguage: a Language object for a BCP-47 tag.</summary>
    internal sealed unsafe class LanguageFactory : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable((IntPtr)(Creator)(&CreateLanguage));

        public LanguageFactory()
            : base(null, GCHandleType.Normal, (typeof(global::Windows.Globalization.ILanguageFactory), s_vtable))
        {
        }

        [UnmanagedCallersOnly]
        static private int CreateLanguage(IntPtr pThis, IntPtr languageTag, IntPtr* language)
        {
            return Invoke<LanguageFactory>(pThis, factory => *language = new Language(CultureInfo.GetCultureInfo(McgMarshal.HStringToString(languageTag))).Pointer);
        }
    }

    /// <summary>ILanguage's slot 7, DisplayName.</summary>
    internal sealed unsafe class Language : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable(IntPtr.Zero, (IntPtr)(StringGetter)(&GetDisplayName));
        private readonly CultureInfo m_culture;

        public Language(CultureInfo culture)
            : base("Windows.Globalization.Language", GCHandleType.Normal, (typeof(global::Windows.Globalization.ILanguage), s_vtable))
        {
            m_culture = culture;
        }

        [UnmanagedCallersOnly]
        static private int GetDisplayName(IntPtr pThis, IntPtr* value)
        {
            return Invoke<Language>(pThis, language => *value = McgMarshal.StringToHString(language.m_culture.DisplayName));
        }
    }

    /// <summary>Slot 6, CreateGeographicRegion: a GeographicRegion object for a region code.</summary>
    internal sealed unsafe class GeographicRegionFactory : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable((IntPtr)(Creator)(&CreateGeographicRegion));

        public GeographicRegionFactory()
            : base(null, GCHandleType.Normal, (typeof(global::Windows.Globalization.IGeographicRegionFactory), s_vtable))
        {
        }

        [UnmanagedCallersOnly]
        static private int CreateGeographicRegion(IntPtr pThis, IntPtr geographicRegionCode, IntPtr* region)
        {
            return Invoke<GeographicRegionFactory>(pThis, factory => *region = new GeographicRegion(new RegionInfo(McgMarshal.HStringToString(geographicRegionCode))).Pointer);
        }
    }

    /// <summary>IGeographicRegion's slot 10, DisplayName.</summary>
    internal sealed unsafe class GeographicRegion : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (IntPtr)(StringGetter)(&GetDisplayName));
        private readonly RegionInfo m_region;

        public GeographicRegion(RegionInfo region)
            : base("Windows.Globalization.GeographicRegion", GCHandleType.Normal, (typeof(global::Windows.Globalization.IGeographicRegion), s_vtable))
        {
            m_region = region;
        }

        [UnmanagedCallersOnly]
        static private int GetDisplayName(IntPtr pThis, IntPtr* value)
        {
            return Invoke<GeographicRegion>(pThis, region => *value = McgMarshal.StringToHString(region.m_region.DisplayName));
        }
    }
}
