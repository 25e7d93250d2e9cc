/*
 * Holds the font name, size, colour index and bold, italic and underline flags for a piece of
 * text, and declares enums for horizontal and vertical alignment.
 */
using System.Reflection;

namespace OlapControls
{
	public class TextSettings
	{
		/// <summary>
		/// Defaults are Arial, size 8, colour index -1 and all style flags off; constructors that
		/// skip a field leave it at these values.
		/// </summary>
		private string m_fontName = "Arial";
		private int m_fontColor = -1;
		private int m_fontSize = 8;
        private bool fontBold = false;
        private bool fontItalic = false;
        private bool fontUnderlined = false;

		public TextSettings()
		{
		}

		public TextSettings(TextSettings rhs)
		{
			// GetType() is the runtime type, so for a derived class its own instance fields are
			// copied as well; rhs must not be null.
			FieldInfo[] myFields = this.GetType().GetFields(	BindingFlags.NonPublic |
																BindingFlags.Public |
																BindingFlags.Instance);

			foreach (FieldInfo field in myFields)
			{
				// A plain field copy: the string font name is shared with rhs, and every other
				// field is a value type.
				field.SetValue(this, field.GetValue(rhs));
			}
		}

		public TextSettings(string fontName, int fontSize)
		{
			m_fontName = fontName;
			m_fontSize = fontSize;
		}

		public TextSettings(string fontName, int fontSize, int colorIndex)
		{
			m_fontName = fontName;
			m_fontSize = fontSize;
			m_fontColor = colorIndex;
		}

		public string FontName
		{
			get { return m_fontName; }
			set { m_fontName = value; }
		}

		public int FontColor
		{
			get { return m_fontColor; }
			set { m_fontColor = value; }
		}

		public int FontSize
		{
			get { return m_fontSize; }
			set { m_fontSize = value; }
		}

		public bool FontBold
		{
			get { return fontBold; }
			set { fontBold = value; }
		}

		public bool FontItalic
		{
			get { return fontItalic; }
			set { fontItalic = value; }
		}

		public bool FontUnderlined
		{
			get { return fontUnderlined; }
			set { fontUnderlined = value; }
		}

		/// <summary>
		/// Each member has an explicit number, so casting to int always yields the listed value,
		/// from 0 to 7.
		/// </summary>
		public enum eHAlign
		{
			General = 0,
			Left = 1,
			Center = 2,
			Right = 3,
			Fill = 4,
			Justify = 5,
			CenterAcrossSelection = 6,
			Distributed = 7
		}

		public enum eVAlign
		{
			Top = 0,
			Center = 1,
			Bottom = 2,
			Justify = 3,
			Distributed = 4
		}
	}
}
