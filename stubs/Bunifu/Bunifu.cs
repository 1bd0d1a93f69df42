// Stand-in for the Bunifu UI library (Bunifu.Framework.UI), which no package registry serves:
// only the members 002's FrmExcel uses, each built on the WinForms control it extends.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bunifu.Framework.UI
{
    /// <summary>A text box with a coloured border.</summary>
    public class BunifuMetroTextbox : TextBox
    {
        public Color BorderColorFocused { get; set; }
        public Color BorderColorIdle { get; set; }
        public Color BorderColorMouseHover { get; set; }
        public int BorderThickness { get; set; }

        public bool isPassword
        {
            get { return UseSystemPasswordChar; }
            set { UseSystemPasswordChar = value; }
        }
    }

    /// <summary>A date picker with rounded corners.</summary>
    public class BunifuDatepicker : DateTimePicker
    {
        public int BorderRadius { get; set; }

        public string FormatCustom
        {
            get { return CustomFormat; }
            set { CustomFormat = value; }
        }
    }

    /// <summary>Moves the form of its target control while the mouse drags the target.</summary>
    public class BunifuDragControl : Component
    {
        private Control target;
        private Point inicio;
        private bool arrastrando;

        public BunifuDragControl(IContainer container)
        {
            container.Add(this);
        }

        public bool Fixed { get; set; }
        public bool Horizontal { get; set; }
        public bool Vertical { get; set; }

        public Control TargetControl
        {
            get { return target; }
            set
            {
                target = value;
                target.MouseDown += (s, e) => { arrastrando = e.Button == MouseButtons.Left; inicio = e.Location; };
                target.MouseUp += (s, e) => arrastrando = false;
                target.MouseMove += (s, e) =>
                {
                    Form form = target.FindForm();
                    if (!arrastrando || form == null) return;
                    form.Location = new Point(form.Left + (Horizontal ? e.X - inicio.X : 0),
                                              form.Top + (Vertical ? e.Y - inicio.Y : 0));
                };
            }
        }
    }
}
