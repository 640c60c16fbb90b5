// Стенд-ин MetroFramework (не оригинальная библиотека): элементы на обычных элементах WinForms,
// с теми свойствами, которые задают формы программы.
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Drawing;

namespace MetroFramework.Controls
{
    internal static class MetroFont
    {
        // Small, Medium, Tall: размер шрифта в пунктах.
        public static Font Of(Font font, int size)
        {
            float[] points = { 9F, 11F, 14F };
            return new Font(font.FontFamily, points[size]);
        }
    }

    public class MetroLabel : Label
    {
        private MetroLabelSize fontSize = MetroLabelSize.Medium;

        public MetroLabelSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Font = MetroFont.Of(Font, (int)value); }
        }
    }

    // Обычный ComboBox со стилем DropDown: набранный текст сохраняется, даже если его нет в списке.
    public class MetroComboBox : ComboBox
    {
        private MetroLinkSize fontSize = MetroLinkSize.Medium;

        public MetroLinkSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Font = MetroFont.Of(Font, (int)value); }
        }
    }

    public class MetroButton : Button
    {
    }

    public class MetroProgressBar : ProgressBar
    {
    }

    public class MetroTabControl : TabControl
    {
    }

    // Свойства полос прокрутки оформляют их цвет и размер в стиле Metro; здесь они только хранятся.
    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }

        public new MetroBorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? MetroBorderStyle.None : MetroBorderStyle.FixedSingle; }
            set { base.BorderStyle = value == MetroBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }
}
