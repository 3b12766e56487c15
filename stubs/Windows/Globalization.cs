// Stand-in for the Windows SDK's Windows.Globalization interfaces that the stubs call through; their
// methods are reached only by vtable slot, so the interfaces name none.
namespace Windows.Globalization
{
    public interface ICalendarIdentifiersStatics
    {
    }

    public interface IGeographicRegionFactory
    {
    }

    public interface IGeographicRegion
    {
    }

    public interface ILanguageFactory
    {
    }

    public interface ILanguage
    {
    }
}
