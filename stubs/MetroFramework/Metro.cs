// Stand-in for the MetroFramework UI library (Metro-style WinForms controls), which no package
// registry serves: only the members the programs use, each built on the WinForms control it extends.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow }
    public enum MetroThemeStyle { Default, Light, Dark }
    public enum MetroLabelSize { Small, Medium, Tall }
    public enum MetroLabelWeight { Light, Regular, Bold }
    public enum MetroTileTextSize { Small, Medium, Tall }
    public enum MetroTileTextWeight { Light, Regular, Bold }
    public enum MetroCheckBoxSize { Small, Medium, Tall }
    public enum MetroCheckBoxWeight { Light, Regular, Bold }
    public enum MetroComboBoxSize { Small, Medium, Tall }
    public enum MetroTextBoxSize { Small, Medium, Tall }
    public enum MetroTextBoxWeight { Light, Regular, Bold }

    /// <summary>Message box owned by a window.</summary>
    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Unlike MetroFramework, which draws its own Metro-style message band over the owner
            // form, this stub shows a standard Windows message box.
            return MessageBox.Show(owner, message, title, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string message)
        {
            return MessageBox.Show(owner, message);
        }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType { None, Flat, DropShadow, SystemShadow, AeroShadow }

    /// <summary>A form with a Metro colour style.</summary>
    public class MetroForm : Form
    {
        /// <summary>
        /// Style and Theme are only stored here. MetroFramework uses them to paint the form's
        /// accent and colours, which this stub never does.
        /// </summary>
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroFormShadowType ShadowType { get; set; }
        public bool Resizable { get; set; }
    }
}

namespace MetroFramework.Controls
{
    public class MetroLabel : Label
    {
        public MetroLabelSize FontSize { get; set; }
        public MetroLabelWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
    }

    public class MetroButton : Button
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
    }

    /// <summary>A tile: a button that shows its TileImage.</summary>
    public class MetroTile : Button
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseTileImage { get; set; }
        public Control ActiveControl { get; set; }
        public ContentAlignment TileImageAlign { get { return ImageAlign; } set { ImageAlign = value; } }
        public Image TileImage { get { return Image; } set { Image = value; } }
        public MetroTileTextSize TileTextFontSize { get; set; }
        public MetroTileTextWeight TileTextFontWeight { get; set; }
    }

    public class MetroPanel : Panel
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroProgressBar : ProgressBar
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public ProgressBarStyle ProgressBarStyle { get { return base.Style; } set { base.Style = value; } }
    }

    public class MetroCheckBox : CheckBox
    {
        public MetroCheckBoxSize FontSize { get; set; }
        public MetroCheckBoxWeight FontWeight { get; set; }
        public new MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseCustomBackColor { get; set; }
    }

    public class MetroRadioButton : RadioButton
    {
        public MetroCheckBoxSize FontSize { get; set; }
        public MetroCheckBoxWeight FontWeight { get; set; }
        public new MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseCustomBackColor { get; set; }
    }

    /// <summary>A combo that only lets the user pick from its list.</summary>
    public class MetroComboBox : ComboBox
    {
        public MetroComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public MetroComboBoxSize FontSize { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseSelectable { get; set; }
        public string PromptText { get; set; }
    }

    /// <summary>A text box with a watermark text and an optional button on its right.</summary>
    public class MetroTextBox : TextBox
    {
        public MetroTextBox()
        {
            CustomButton = new MetroButton();
        }

        public MetroButton CustomButton { get; private set; }
        public MetroTextBoxSize FontSize { get; set; }
        public MetroTextBoxWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        /// <summary>
        /// The watermark text, colour and font are only stored, whereas MetroFramework draws the
        /// watermark inside the empty box.
        /// </summary>
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
        public string PromptText { get; set; }
    }

    public class MetroGrid : DataGridView
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
    }
}
