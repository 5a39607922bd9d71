// Stand-in for the maker's LookAndFeel helpers (not served by any registry): the kind of number an
// ADINumericUpDown shows. The callers use the default (whole numbers) and 5 (decimal numbers);
// the maker's other values are not used and not given here.
namespace LookAndFeel.Common.Helpers
{
    public enum eValueType
    {
        Integer = 0,
        Float = 5,
    }
}
