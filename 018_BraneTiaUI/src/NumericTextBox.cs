/*
 * Restricts a text box to numeric input in a given number format. Key presses other than digits,
 * separators, the negative sign, backspace, the copy, cut and paste shortcuts and, when enabled,
 * space or the percent symbol are swallowed and flagged. Leaving the box is blocked while the
 * text does not parse as a double.
 * Value, FormattedValue and IsPercentageValue all read the same Text, treating a trailing "%" as a
 * percentage. All instances share one ErrorProvider.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;


public class NumericTextBox:TextBox
{
    /// <summary>
    /// Being static, one provider serves every instance: ErrProviderIcon changes the icon for all
    /// boxes, and Clear called from any box removes the error marks shown on all of them.
    /// </summary>
    static ErrorProvider errProvider = new ErrorProvider();
    bool allowPercent = true;
    bool allowSpace = false;

    /// <summary>
    /// Taken from the thread's culture when the box is created; assigning NumberFormatInfo later
    /// replaces it for parsing, key filtering and the Value setter.
    /// </summary>
    NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
    
    /// <summary>
    /// An empty box also fails the parse, so it is flagged too; setting Cancel keeps focus in the
    /// box until the text parses.
    /// </summary>
    protected override void OnValidating(CancelEventArgs e)
    {
        base.OnValidating(e);
        bool validFormat = false;
        errProvider.Clear();

        double value;
        // Only the literal "%" is stripped here, so "50%" is checked as 50; the division by 100
        // happens only in Value.
        if (Text.EndsWith("%"))
        {
            validFormat = double.TryParse(
                Text.Substring(0, Text.Length-1),
                NumberStyles.Any,
                numberFormatInfo, out value);
        }
        else
        {
            validFormat = double.TryParse(Text,NumberStyles.Any,
                        numberFormatInfo, out value);
        }
		
        if (!validFormat)
        {
            e.Cancel = true;
            errProvider.SetError(this,"Invalid number!");
        }
    }
	
    // this event gets fired on every key press.
    // we want only numbers and number symbols to go through
    protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
    {
        base.OnKeyPress (e);
        String decSep = numberFormatInfo.NumberDecimalSeparator;
        String gpsep = numberFormatInfo.NumberGroupSeparator;
        String negSymbol = numberFormatInfo.NegativeSign;
        String percSymbol = numberFormatInfo.PercentSymbol;
        String str=e.KeyChar.ToString();

        errProvider.Clear();
        if (Char.IsDigit(e.KeyChar))
        {
            //ok, it's a digit.
            return;
        }
		
        // Decimal and group separators skip this block entirely, so they are accepted without
        // being marked as handled. Each symbol is compared to a single typed character, so a
        // multi-character symbol never matches.
        if (!str.Equals(decSep) && !str.Equals(gpsep))
        {
            if (str.Equals(negSymbol))
            {
                return;
            }
            if (e.KeyChar == 8 || e.KeyChar == 3 || e.KeyChar == 22 || e.KeyChar == 24) // '\b' backspace, Ctrl+C, Ctrl+V, Ctrl+X
            {
                return;
            }
            if (allowSpace && e.KeyChar==' ')
            {
                return;
            }
            if (allowPercent && str.Equals(percSymbol))
            {
                return;
            }
            e.Handled = true;
            errProvider.SetError(this,"Invalid character!");
        }
    }

    public static Icon ErrProviderIcon
    {
        get
        {
            return errProvider.Icon;
        }
        set
        {
            errProvider.Icon = value;
        }
    }
    /// <summary>
    /// TryParse leaves 0 on failure, so unparsable text reads as 0 instead of throwing: "50%" gives
    /// 0.5, "abc" gives 0.
    /// </summary>
    public double Value
    {
        get
        {
            double val;
            if (Text.EndsWith("%"))
            {
                double.TryParse(
                    Text.Substring(0, Text.Length-1),
                    NumberStyles.Any,
                    numberFormatInfo, out val);
                return val/100;    
            }
            else
            {
                double.TryParse(Text,NumberStyles.Any,
                    numberFormatInfo, out val);
                return val;
            }
            
        }
        set
        {
            // Writes a plain number without a percent sign, so IsPercentageValue becomes false
            // afterwards.
            Text = string.Format(NumberFormatInfo, "{0}", value);
        }
    }

    /// <summary>
    /// For percentage text the 00% format multiplies Value back by 100 and pads to two digits: "5%"
    /// gives Value 0.05 and comes out as "05%".
    /// </summary>
    public string FormattedValue(NumberFormatInfo numberFormat)
    {
        if (this.IsPercentageValue)
        {
            return string.Format(numberFormat, "{0:00%}", this.Value);
        }
        return string.Format(numberFormat, "{0}", this.Value);
    }

    public bool IsPercentageValue
    {
        get
        {
            return Text.EndsWith("%");
        }
    }

    public double PercentageValue
    {
        set
        {
            // Formats with numberFormatInfo, like Value; 0.25 becomes "25%", which
            // Value reads back as 0.25.
            Text = (value*100).ToString(numberFormatInfo)+"%";
        }
    }
    public bool AllowSpace
    {
        get
        {
            return allowSpace;
        }
        set
        {
            allowSpace=value;
        }
    }
    public bool AllowPercent
    {
        get
        {
            return allowPercent;
        }
        set
        {
            allowPercent=value;
        }
    }
    public NumberFormatInfo NumberFormatInfo
    {
        get
        {
            return numberFormatInfo;
        }
        set
        {
            numberFormatInfo=value;
        }
    }
}
