// Стенд-ин MetroFramework (не оригинальная библиотека): форма на обычной Form.
using System.Windows.Forms;
using MetroFramework.Drawing;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        private bool resizable = true;

        // Рамка в стиле Metro; у обычной формы такого свойства нет, значение только хранится.
        public MetroBorderStyle BorderStyle { get; set; }

        // false: размер формы неизменен.
        public bool Resizable
        {
            get { return resizable; }
            set
            {
                resizable = value;
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }
        }
    }
}
