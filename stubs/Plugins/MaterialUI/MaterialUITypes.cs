// Stand-ins for the MaterialUI package's OptionDataList, RippleData and MaterialInputField: the
// project's MaterialUI interfaces only name these types, and nothing in it builds or reads them.
namespace MaterialUI
{
    public class OptionDataList
    {
    }

    public class RippleData
    {
    }

    public class MaterialInputField
    {
    }
}
