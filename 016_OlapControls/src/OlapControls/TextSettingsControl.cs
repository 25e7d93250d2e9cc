/*
 * Edits a TextSettings: font name, size, colour (palette index, -1 = automatic), bold, italic
 * and underline. TextSettings returns a new object built from the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class TextSettingsControl : UserControl
    {
        private readonly ComboBox _fontName = new ComboBox();
        private readonly ComboBox _fontSize = new ComboBox();
        private readonly ComboBoxColorPicker _fontColor = new ComboBoxColorPicker();
        private readonly CheckBox _bold = new CheckBox();
        private readonly CheckBox _italic = new CheckBox();
        private readonly CheckBox _underline = new CheckBox();
        /// <summary>
        /// Palette index of the chosen colour; the getter reads this field rather than the picker,
        /// and it stays -1 until a colour is clicked or set.
        /// </summary>
        private int _colorIndex = -1;

        public TextSettingsControl()
        {
            _fontName.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (FontFamily family in FontFamily.Families)
                _fontName.Items.Add(family.Name);
            // Layout is fixed in pixels: name and size sit on the first row (y 0), and the colour
            // picker and three style buttons sit on the second (y 25), inside the 184 by 48
            // control.
            _fontName.Bounds = new Rectangle(0, 0, 110, 21);
            _fontSize.DropDownStyle = ComboBoxStyle.DropDown;
            foreach (int size in new int[] { 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36 })
                _fontSize.Items.Add(size.ToString());
            _fontSize.Bounds = new Rectangle(114, 0, 42, 21);
            _fontColor.ColorPicker.DefaultButtonText = "Automatic";
            _fontColor.Bounds = new Rectangle(0, 25, 110, 21);
            // Each click copies the picker's selected index so the TextSettings getter returns it.
            _fontColor.ColorClick += delegate { _colorIndex = _fontColor.ColorPicker.SelectedColorIndex; };
            SetupStyle(_bold, "B", FontStyle.Bold, 114);
            SetupStyle(_italic, "I", FontStyle.Italic, 137);
            SetupStyle(_underline, "U", FontStyle.Underline, 160);
            Controls.AddRange(new Control[] { _fontName, _fontSize, _fontColor, _bold, _italic, _underline });
            Size = new Size(184, 48);
        }

        /// <summary>
        /// Appearance.Button turns the check box into a toggle button whose caption is drawn in the
        /// style it toggles; the buttons are 22 wide at x 114, 137 and 160, so the last ends at
        /// 182.
        /// </summary>
        private void SetupStyle(CheckBox box, string text, FontStyle style, int x)
        {
            box.Appearance = Appearance.Button;
            box.Text = text;
            box.Font = new Font("Tahoma", 8.25F, style);
            box.TextAlign = ContentAlignment.MiddleCenter;
            box.Bounds = new Rectangle(x, 25, 22, 21);
        }

        public TextSettings TextSettings
        {
            get
            {
                TextSettings ts = new TextSettings();
                // Falls back to the combo's text when nothing is selected.
                ts.FontName = _fontName.SelectedItem != null ? (string)_fontName.SelectedItem : _fontName.Text;
                int size;
                // Size text that is not a whole number, such as "10.5" or an empty box, yields 10.
                ts.FontSize = int.TryParse(_fontSize.Text, out size) ? size : 10;
                ts.FontColor = _colorIndex;
                ts.FontBold = _bold.Checked;
                ts.FontItalic = _italic.Checked;
                ts.FontUnderlined = _underline.Checked;
                return ts;
            }
            set
            {
                if (value == null) return;
                int i = _fontName.Items.IndexOf(value.FontName);
                // A font not in the list is appended so it survives the round trip; an empty name
                // leaves i at -1, which clears the selection.
                if (i < 0 && !string.IsNullOrEmpty(value.FontName)) i = _fontName.Items.Add(value.FontName);
                _fontName.SelectedIndex = i;
                _fontSize.Text = value.FontSize.ToString();
                // Stored directly as well as shown, so the getter returns this index even if the
                // user never clicks a colour.
                _colorIndex = value.FontColor;
                _fontColor.SetColor(value.FontColor);
                _bold.Checked = value.FontBold;
                _italic.Checked = value.FontItalic;
                _underline.Checked = value.FontUnderlined;
            }
        }
    }
}
