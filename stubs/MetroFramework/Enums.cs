// Стенд-ин MetroFramework (не оригинальная библиотека): перечисления, которые задают формы программы.
namespace MetroFramework
{
    public enum MetroLabelSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroLinkSize
    {
        Small,
        Medium,
        Tall
    }
}

namespace MetroFramework.Drawing
{
    public enum MetroBorderStyle
    {
        None,
        FixedSingle
    }
}
