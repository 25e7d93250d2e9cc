/*
 * A RichTextBox that colors every token matching a known spreadsheet function name. When the caret
 * sits just after an opening parenthesis that follows such a name, it also shows a tooltip with
 * that function's syntax and description. The constructor and OnTextChanged both call Colorize.
 * Colorize suspends painting and rich edit notifications, splits the whole text on delimiter
 * characters and colors each piece at a running character offset. It then restores the user's
 * selection and asks GetLastFunctionName and FindFuncDescriptor for help text. The function table
 * is static, so all instances share it, and OnKeyDown hides the tooltip whenever a key is pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System;
using System.ComponentModel;


namespace OlapControls
{
    /// <summary>
    /// This control implements two features not handled by the RichTextEdit control i.e.
    /// Text Color based on RegEx, and What's this Help information display
    /// </summary>
    public class SyntaxColoringRichEditBoxExcel : RichTextBox
    {
        #region Constants

        /// <summary>
        /// Window message that turns painting off when wParam is 0 and back on when wParam is 1.
        /// Colorize sends 0 before it starts moving the selection to apply colors and 1 in its
        /// finally block. Without this, each of the many per-token selection changes could be drawn
        /// on its own and the text would flicker while typing.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Base value for control-specific window messages; the two rich edit event mask messages
        /// below are defined as offsets from it, matching the standard Win32 rich edit message
        /// definitions.
        /// </summary>
        private const int WM_USER = 0x0400;
        /// <summary>
        /// Rich edit message whose return value is the control's current notification event mask.
        /// Colorize reads it before clearing the mask, so it can later put back exactly the
        /// notifications that were enabled, whatever other code had set.
        /// </summary>
        private const int EM_GETEVENTMASK = (WM_USER + 59);
        /// <summary>
        /// Rich edit message that replaces the notification event mask with the value passed in
        /// lParam. Colorize sends zero to silence change and selection notifications while it moves
        /// the selection around, and later sends the saved value to bring them back.
        /// </summary>
        private const int EM_SETEVENTMASK = (WM_USER + 69);

        #endregion

        #region Declarations

        /// <summary>
        /// Container that InitializeComponent creates and passes to the ToolTip it builds there.
        /// Outside that method nothing assigns it, so it keeps its null initial value.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Direct call to the Windows SendMessage API. It is used for the redraw and event mask
        /// messages, which RichTextBox does not expose as properties. The IntPtr result carries the
        /// previous mask for EM_GETEVENTMASK and is ignored for the other messages sent here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")] 
        private static extern IntPtr SendMessage(IntPtr hWnd, 
        int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// One tooltip per control instance, created at field initialization. Because it exists
        /// before the constructor body runs, the Colorize call made in the constructor and every
        /// later Colorize or OnKeyDown call can show or hide it without a null check.
        /// </summary>
        private ToolTip toolTip1 = new ToolTip();

        /// <summary>
        /// Table of known functions shared by every instance. Colorize compares each text token
        /// with an entry's name, ignoring case. FindFuncDescriptor returns the entry whose syntax
        /// becomes the tooltip title and whose description becomes the tooltip body. The first
        /// constructor argument is a category label that this class never reads. Both lookups scan
        /// the array in order and stop at the first match, so with duplicate names only the earlier
        /// entry is ever used.
        /// </summary>
        private static FuncDescriptor[] excelFuncs = new FuncDescriptor[]{
            new FuncDescriptor("Date & Time", "DATE", "DATE(year, month, day)", "Returns the serial number of a particular date"),
            new FuncDescriptor("Date & Time", "DATEVALUE", "DATEVALUE(date_text)", "Converts a date in the form of text to a serial number"),
            new FuncDescriptor("Date & Time", "DAY", "DAY(serial_number)", "Converts a serial number to a day of the month"),
            new FuncDescriptor("Date & Time", "DAYS360", "DAYS360(start_date, end_date, [method])", "Calculates the number of days between two dates based on a 360-day year"),
            new FuncDescriptor("Date & Time", "EDATE", "EDATE(start_date, months)", "Returns the serial number of the date that is the indicated number of months before or after the start date"),
            new FuncDescriptor("Date & Time", "EOMONTH", "EOMONTH(start_date, months)", "Returns the serial number of the last day of the month before or after a specified number of months"),
            new FuncDescriptor("Date & Time", "HOUR", "HOUR(serial_number)", "Converts a serial number to an hour"),
            new FuncDescriptor("Date & Time", "MINUTE", "MINUTE(serial_number)", "Converts a serial number to a minute"),
            new FuncDescriptor("Date & Time", "MONTH", "MONTH(serial_number)", "Converts a serial number to a month"),
            new FuncDescriptor("Date & Time", "NETWORKDAYS", "NETWORKDAYS(start_date, end_date, holidays)", "Returns the number of whole workdays between two dates"),
            new FuncDescriptor("Date & Time", "NOW", "NOW()", "Returns the serial number of the current Date & Time"),
            new FuncDescriptor("Date & Time", "SECOND", "SECOND(serial_number)", "Converts a serial number to a second"),
            new FuncDescriptor("Date & Time", "TIME", "TIME(hour, minute, second)", "Returns the serial number of a particular time"),
            new FuncDescriptor("Date & Time", "TIMEVALUE", "TIMEVALUE(time_text)", "Converts a time in the form of text to a serial number"),
            new FuncDescriptor("Date & Time", "TODAY", "TODAY( )", "Returns the serial number of today's date"),
            new FuncDescriptor("Date & Time", "WEEKDAY", "WEEKDAY(serial_number, return_type)", "Converts a serial number to a day of the week"),
            new FuncDescriptor("Date & Time", "WEEKNUM", "WEEKNUM(serial_num, return_type)", "Converts a serial number to a number representing where the week falls numerically with a year"),
            new FuncDescriptor("Date & Time", "WORKDAY", "WORKDAY(start_date, days, holidays)", "Returns the serial number of the date before or after a specified number of workdays"),
            new FuncDescriptor("Date & Time", "YEAR", "YEAR(serial_number)", "Converts a serial number to a year"),
            new FuncDescriptor("Date & Time", "YEARFRAC", "YEARFRAC(start_date, end_date, basis)", "Returns the year fraction representing the number of whole days between start_date and end_date"),
            new FuncDescriptor("Engineering", "BESSELI", "BESSELI(x, n)", "Returns the modified Bessel function In(x)"),
            new FuncDescriptor("Engineering", "BESSELJ", "BESSELJ(x, n)", "Returns the Bessel function Jn(x)"),
            new FuncDescriptor("Engineering", "BESSELK", "BESSELK(x, n)", "Returns the modified Bessel function Kn(x)"),
            new FuncDescriptor("Engineering", "BESSELY", "BESSELY(x, n)", "Returns the Bessel function Yn(x)"),
            new FuncDescriptor("Engineering", "BIN2DEC", "BIN2DEC(number)", "Converts a binary number to decimal"),
            new FuncDescriptor("Engineering", "BIN2HEX", "BIN2HEX(number, places)", "Converts a binary number to hexadecimal"),
            new FuncDescriptor("Engineering", "BIN2OCT", "BIN2OCT(number, places)", "Converts a binary number to octal"),
            new FuncDescriptor("Engineering", "COMPLEX", "COMPLEX(real_num, i_num, suffix)", "Converts real and imaginary coefficients into a complex number"),
            new FuncDescriptor("Engineering", "CONVERT", "CONVERT(number, from_unit, to_unit)", "Converts a number from one measurement system to another"),
            new FuncDescriptor("Engineering", "DEC2BIN", "DEC2BIN(Number)", "Converts a decimal number to binary"),
            new FuncDescriptor("Engineering", "DEC2HEX", "DEC2HEX(Number)", "Converts a decimal number to hexadecimal"),
            new FuncDescriptor("Engineering", "DEC2OCT", "DEC2OCT(Number)", "Converts a decimal number to octal"),
            new FuncDescriptor("Engineering", "DELTA", "DELTA(number1, number2)", "Tests whether two values are equal"),
            new FuncDescriptor("Engineering", "ERF", "ERF(lower_limit, upper_limit)", "Returns the error function"),
            new FuncDescriptor("Engineering", "ERFC", "ERFC(x)", "Returns the complementary error function"),
            new FuncDescriptor("Engineering", "GESTEP", "GESTEP(number, step)", "Tests whether a number is greater than a threshold value"),
            new FuncDescriptor("Engineering", "HEX2BIN", "HEX2BIN(Number, Places)", "Converts a hexadecimal number to binary"),
            new FuncDescriptor("Engineering", "HEX2DEC", "HEX2DEC(Number)", "Converts a hexadecimal number to decimal"),
            new FuncDescriptor("Engineering", "HEX2OCT", "HEX2OCT(Number, Places)", "Converts a hexadecimal number to octal"),
            new FuncDescriptor("Engineering", "IMABS", "IMABS(inumber)", "Returns the absolute value (modulus) of a complex number"),
            new FuncDescriptor("Engineering", "IMAGINARY", "IMAGINARY(inumber)", "Returns the imaginary coefficient of a complex number"),
            new FuncDescriptor("Engineering", "IMARGUMENT", "IMARGUMENT(inumber)", "Returns the argument theta, an angle expressed in radians"),
            new FuncDescriptor("Engineering", "IMCONJUGATE", "IMCONJUGATE(inumber)", "Returns the complex conjugate of a complex number"),
            new FuncDescriptor("Engineering", "IMCOS", "IMCOS(inumber)", "Returns the cosine of a complex number"),
            new FuncDescriptor("Engineering", "IMDIV", "IMDIV(inumber1, inumber2)", "Returns the quotient of two complex numbers"),
            new FuncDescriptor("Engineering", "IMEXP", "IMEXP(inumber)", "Returns the exponential of a complex number"),
            new FuncDescriptor("Engineering", "IMLN", "IMLN(inumber)", "Returns the natural logarithm of a complex number"),
            new FuncDescriptor("Engineering", "IMLOG10", "IMLOG10(inumber)", "Returns the base-10 logarithm of a complex number"),
            new FuncDescriptor("Engineering", "IMLOG2", "IMLOG2(inumber)", "Returns the base-2 logarithm of a complex number"),
            new FuncDescriptor("Engineering", "IMPOWER", "IMPOWER(inumber, number)", "Returns a complex number raised to an integer power"),
            new FuncDescriptor("Engineering", "IMPRODUCT", "IMPRODUCT(inumber1, inumber2, ...)", "Returns the product of from 2 to 29 complex numbers"),
            new FuncDescriptor("Engineering", "IMREAL", "IMREAL(inumber)", "Returns the real coefficient of a complex number"),
            new FuncDescriptor("Engineering", "IMSIN", "IMSIN(inumber)", "Returns the sine of a complex number"),
            new FuncDescriptor("Engineering", "IMSQRT", "IMSQRT(inumber)", "Returns the square root of a complex number"),
            new FuncDescriptor("Engineering", "IMSUB", "IMSUB(inumber1, inumber2)", "Returns the difference between two complex numbers"),
            new FuncDescriptor("Engineering", "IMSUM", "IMSUM(inumber1, inumber2, ...)", "Returns the sum of complex numbers"),
            new FuncDescriptor("Engineering", "OCT2BIN", "OCT2BIN(number, places)", "Converts an octal number to binary"),
            new FuncDescriptor("Engineering", "OCT2DEC", "OCT2DEC(number)", "Converts an octal number to decimal"),
            new FuncDescriptor("Engineering", "OCT2HEX", "OCT2HEX(number, places)", "Converts an octal number to hexadecimal"),
            new FuncDescriptor("Financial", "ACCRINT", "ACCRINT(issue, first_interest, settlement, rate, par, frequency, basis, calc_method)", "Returns the accrued interest for a security that pays periodic interest"),
            new FuncDescriptor("Financial", "ACCRINTM", "ACCRINTM(issue, settlement, rate, par, basis)", "Returns the accrued interest for a security that pays interest at maturity"),
            new FuncDescriptor("Financial", "AMORDEGRC", "AMORDEGRC(cost, date_purchased, first_period, salvage, period, rate, basis)", "Returns the depreciation for each accounting period by using a depreciation coefficient"),
            new FuncDescriptor("Financial", "AMORLINC", "AMORLINC(cost, date_purchased, first_period, salvage, period, rate, basis)", "Returns the depreciation for each accounting period"),
            new FuncDescriptor("Financial", "COUPDAYBS", "COUPDAYBS(settlement, maturity, frequency, basis)", "Returns the number of days from the beginning of the coupon period to the settlement date"),
            new FuncDescriptor("Financial", "COUPDAYS", "COUPDAYS(settlement, maturity, frequency, basis)", "Returns the number of days in the coupon period that contains the settlement date"),
            new FuncDescriptor("Financial", "COUPDAYSNC", "COUPDAYSNC(settlement, maturity, frequency, basis)", "Returns the number of days from the settlement date to the next coupon date"),
            new FuncDescriptor("Financial", "COUPNCD", "COUPNCD(settlement, maturity, frequency, basis)", "Returns the next coupon date after the settlement date"),
            new FuncDescriptor("Financial", "COUPNUM", "COUPNUM(settlement, maturity, frequency, basis)", "Returns the number of coupons payable between the settlement date and maturity date"),
            new FuncDescriptor("Financial", "COUPPCD", "COUPPCD(settlement, maturity, frequency, basis)", "Returns the previous coupon date before the settlement date"),
            new FuncDescriptor("Financial", "CUMIPMT", "CUMIPMT(rate, nper, pv, start_period, end_period, type)", "Returns the cumulative interest paid between two periods"),
            new FuncDescriptor("Financial", "CUMPRINC", "CUMPRINC(rate, nper, pv, start_period, end_period, type)", "Returns the cumulative principal paid on a loan between two periods"),
            new FuncDescriptor("Financial", "DB", "DB(cost, salvage, life, period, month)", "Returns the depreciation of an asset for a specified period by using the fixed-declining balance method"),
            new FuncDescriptor("Financial", "DDB", "DDB(cost, salvage, life, period, factor)", "Returns the depreciation of an asset for a specified period by using the double-declining balance method or some other method that you specify"),
            new FuncDescriptor("Financial", "DISC", "DISC(settlement, maturity, pr, redemption, basis)", "Returns the discount rate for a security"),
            new FuncDescriptor("Financial", "DOLLARDE", "DOLLARDE(fractional_dollar, fraction)", "Converts a dollar price, expressed as a fraction, into a dollar price, expressed as a decimal number"),
            new FuncDescriptor("Financial", "DOLLARFR", "DOLLARFR(decimal_dollar, fraction)", "Converts a dollar price, expressed as a decimal number, into a dollar price, expressed as a fraction"),
            new FuncDescriptor("Financial", "DURATION", "DURATION(settlement, maturity, coupon, yld, frequency, basis)", "Returns the annual duration of a security with periodic interest payments"),
            new FuncDescriptor("Financial", "EFFECT", "EFFECT(nominal_rate, npery)", "Returns the effective annual interest rate"),
            new FuncDescriptor("Financial", "FV", "FV(rate, nper, pmt, pv, type)", "Returns the future value of an investment"),
            new FuncDescriptor("Financial", "FVSCHEDULE", "FVSCHEDULE(principal, schedule)", "Returns the future value of an initial principal after applying a series of compound interest rates"),
            new FuncDescriptor("Financial", "INTRATE", "INTRATE(settlement, maturity, investment, redemption, basis)", "Returns the interest rate for a fully invested security"),
            new FuncDescriptor("Financial", "IPMT", "IPMT(rate, per, nper, pv, fv, type)", "Returns the interest payment for an investment for a given period"),
            new FuncDescriptor("Financial", "IRR", "IRR(values, guess)", "Returns the internal rate of return for a series of cash flows"),
            new FuncDescriptor("Financial", "ISPMT", "ISPMT(rate, per, nper, pv)", "Calculates the interest paid during a specific period of an investment"),
            new FuncDescriptor("Financial", "MDURATION", "MDURATION(settlement, maturity, coupon, yld, frequency, basis)", "Returns the Macauley modified duration for a security with an assumed par value of $100"),
            new FuncDescriptor("Financial", "MIRR", "MIRR(values, finance_rate, reinvest_rate)", "Returns the internal rate of return where positive and negative cash flows are financed at different rates"),
            new FuncDescriptor("Financial", "NOMINAL", "NOMINAL(effect_rate, npery)", "Returns the annual nominal interest rate"),
            new FuncDescriptor("Financial", "NPER", "NPER(rate, pmt, pv, fv, type)", "Returns the number of periods for an investment"),
            new FuncDescriptor("Financial", "NPV", "NPV(rate, value1, value2, ...)", "Returns the net present value of an investment based on a series of periodic cash flows and a discount rate"),
            new FuncDescriptor("Financial", "ODDFPRICE", "ODDFPRICE(settlement, maturity, issue, first_coupon, rate, yld, redemption, frequency, basis)", "Returns the price per $100 face value of a security with an odd first period"),
            new FuncDescriptor("Financial", "ODDFYIELD", "ODDFYIELD(settlement, maturity, issue, first_coupon, rate, pr, redemption, frequency, basis)", "Returns the yield of a security with an odd first period"),
            new FuncDescriptor("Financial", "ODDLPRICE", "ODDLPRICE(settlement, maturity, last_interest, rate, yld, redemption, frequency, basis)", "Returns the price per $100 face value of a security with an odd last period"),
            new FuncDescriptor("Financial", "ODDLYIELD", "ODDLYIELD(settlement, maturity, last_interest, rate, pr, redemption, frequency, basis)", "Returns the yield of a security with an odd last period"),
            new FuncDescriptor("Financial", "PMT", "PMT(rate, nper, pv, fv, type)", "Returns the periodic payment for an annuity"),
            new FuncDescriptor("Financial", "PPMT", "PPMT(rate, per, nper, pv, fv, type)", "Returns the payment on the principal for an investment for a given period"),
            new FuncDescriptor("Financial", "PRICE", "PRICE(settlement, maturity, rate, yld, redemption, frequency, basis)", "Returns the price per $100 face value of a security that pays periodic interest"),
            new FuncDescriptor("Financial", "PRICEDISC", "PRICEDISC(settlement, maturity, discount, redemption, basis)", "Returns the price per $100 face value of a discounted security"),
            new FuncDescriptor("Financial", "PRICEMAT", "PRICEMAT(settlement, maturity, issue, rate, yld, basis)", "Returns the price per $100 face value of a security that pays interest at maturity"),
            new FuncDescriptor("Financial", "PV", "PV(rate, nper, pmt, fv, type)", "Returns the present value of an investment"),
            new FuncDescriptor("Financial", "RATE", "RATE(nper, pmt, pv, fv, type, guess)", "Returns the interest rate per period of an annuity"),
            new FuncDescriptor("Financial", "RECEIVED", "RECEIVED(settlement, maturity, investment, discount, basis)", "Returns the amount received at maturity for a fully invested security"),
            new FuncDescriptor("Financial", "SLN", "SLN(cost, salvage, life)", "Returns the straight-line depreciation of an asset for one period"),
            new FuncDescriptor("Financial", "SYD", "SYD(cost, salvage, life, per)", "Returns the sum-of-years' digits depreciation of an asset for a specified period"),
            new FuncDescriptor("Financial", "TBILLEQ", "TBILLEQ(settlement, maturity, discount)", "Returns the bond-equivalent yield for a Treasury bill"),
            new FuncDescriptor("Financial", "TBILLPRICE", "TBILLPRICE(settlement, maturity, discount)", "Returns the price per $100 face value for a Treasury bill"),
            new FuncDescriptor("Financial", "TBILLYIELD", "TBILLYIELD(settlement, maturity, pr)", "Returns the yield for a Treasury bill"),
            new FuncDescriptor("Financial", "VDB", "VDB(cost, salvage, life, start_period, end_period, factor, no_switch)", "Returns the depreciation of an asset for a specified or partial period by using a declining balance method"),
            new FuncDescriptor("Financial", "XIRR", "XIRR(values, dates, guess)", "Returns the internal rate of return for a schedule of cash flows that is not necessarily periodic"),
            new FuncDescriptor("Financial", "XNPV", "XNPV(rate, values, dates)", "Returns the net present value for a schedule of cash flows that is not necessarily periodic"),
            new FuncDescriptor("Financial", "YIELD", "YIELD(settlement, maturity, rate, pr, redemption, frequency, basis)", "Returns the yield on a security that pays periodic interest"),
            new FuncDescriptor("Financial", "YIELDDISC", "YIELDDISC(settlement, maturity, pr, redemption, basis)", "Returns the annual yield for a discounted security; for example, a Treasury bill"),
            new FuncDescriptor("Financial", "YIELDMAT", "YIELDMAT(settlement, maturity, issue, rate, pr, basis)", "Returns the annual yield of a security that pays interest at maturity"),
            new FuncDescriptor("Information", "ERROR.TYPE", "ERROR.TYPE(error_val)", "Returns a number corresponding to an error type"),
            new FuncDescriptor("Information", "INFO", "INFO(type_text)", "Returns information about the current operating environment"),
            new FuncDescriptor("Information", "ISBLANK", "ISBLANK(Value)", "Returns TRUE if the value is blank"),
            new FuncDescriptor("Information", "ISERR", "ISERR(Value)", "Returns TRUE if the value is any error value except #N/A"),
            new FuncDescriptor("Information", "ISERROR", "ISERROR(Value)", "Returns TRUE if the value is any error value"),
            new FuncDescriptor("Information", "ISEVEN", "ISEVEN(Number)", "Returns TRUE if the number is even"),
            new FuncDescriptor("Information", "ISLOGICAL", "ISLOGICAL(Value)", "Returns TRUE if the value is a logical value"),
            new FuncDescriptor("Information", "ISNA", "ISNA(Value)", "Returns TRUE if the value is the #N/A error value"),
            new FuncDescriptor("Information", "ISNONTEXT", "ISNONTEXT(Value)", "Returns TRUE if the value is not text"),
            new FuncDescriptor("Information", "ISNUMBER", "ISNUMBER(Value)", "Returns TRUE if the value is a number"),
            new FuncDescriptor("Information", "ISODD", "ISODD(Number)", "Returns TRUE if the number is odd"),
            new FuncDescriptor("Information", "ISREF", "ISREF(Value)", "Returns TRUE if the value is a reference"),
            new FuncDescriptor("Information", "ISTEXT", "ISTEXT(Value)", "Returns TRUE if the value is text"),
            new FuncDescriptor("Information", "N", "N(Value)", "Returns a value converted to a number"),
            new FuncDescriptor("Information", "NA", "NA()", "Returns the error value #N/A"),
            new FuncDescriptor("Information", "TYPE", "TYPE(value)", "Returns a number indicating the data type of a value"),
            new FuncDescriptor("Logical", "AND", "AND(Logical1, Logical2, …)", "Returns TRUE if all of its arguments are TRUE"),
            new FuncDescriptor("Logical", "IF", "IF(logical_test, value_if_true, value_if_false)", "Specifies a logical test to perform"),
            new FuncDescriptor("Logical", "IFERROR", "IFERROR(value, value_if_error)", "Returns a value you specify if a formula evaluates to an error; otherwise, returns the result of the formula"),
            new FuncDescriptor("Logical", "NOT", "NOT(Logical)", "Reverses the logic of its argument"),
            new FuncDescriptor("Logical", "OR", "OR(logical1, logical2, ...)", "Returns TRUE if any argument is TRUE"),
            new FuncDescriptor("Logical", "FALSE", "FALSE( )", "Returns the logical value FALSE"),
            new FuncDescriptor("Logical", "TRUE", "TRUE( )", "Returns the logical value TRUE"),
            new FuncDescriptor("Lookup and reference", "CHOOSE", "CHOOSE(index_num, value1, value2, ...)", "Chooses a value from a list of values"),
            new FuncDescriptor("Math & Trig", "ABS", "ABS(Number)", "Returns the absolute value of a number"),
            new FuncDescriptor("Math & Trig", "ACOS", "ACOS(number)", "Returns the arccosine of a number"),
            new FuncDescriptor("Math & Trig", "ACOSH", "ACOSH(number)", "Returns the inverse hyperbolic cosine of a number"),
            new FuncDescriptor("Math & Trig", "ASIN", "ASIN(number)", "Returns the arcsine of a number"),
            new FuncDescriptor("Math & Trig", "ASINH", "ASINH(number)", "Returns the inverse hyperbolic sine of a number"),
            new FuncDescriptor("Math & Trig", "ATAN", "ATAN (number)", "Returns the arctangent of a number"),
            new FuncDescriptor("Math & Trig", "ATAN2", "ATAN2(x_num, y_num)", "Returns the arctangent from x- and y-coordinates"),
            new FuncDescriptor("Math & Trig", "ATANH", "ATANH(number)", "Returns the inverse hyperbolic tangent of a number"),
            new FuncDescriptor("Math & Trig", "CEILING", "CEILING(number, significance)", "Rounds a number to the nearest integer or to the nearest multiple of significance"),
            new FuncDescriptor("Math & Trig", "COMBIN", "COMBIN(number, number_chosen)", "Returns the number of combinations for a given number of objects"),
            new FuncDescriptor("Math & Trig", "COS", "COS(Number)", "Returns the cosine of a number"),
            new FuncDescriptor("Math & Trig", "COSH", "COSH(Number)", "Returns the hyperbolic cosine of a number"),
            new FuncDescriptor("Math & Trig", "DEGREES", "DEGREES(angle)", "Converts radians to degrees"),
            new FuncDescriptor("Math & Trig", "EVEN", "EVEN(Number)", "Rounds a number up to the nearest even integer"),
            new FuncDescriptor("Math & Trig", "EXP", "EXP(Number)", "Returns e raised to the power of a given number"),
            new FuncDescriptor("Math & Trig", "FACT", "FACT(Number)", "Returns the factorial of a number"),
            new FuncDescriptor("Math & Trig", "FACTDOUBLE", "FACTDOUBLE(number)", "Returns the double factorial of a number"),
            new FuncDescriptor("Math & Trig", "FLOOR", "FLOOR(number, significance)", "Rounds a number down, toward zero"),
            new FuncDescriptor("Math & Trig", "GCD", "GCD(number1, number2, ...)", "Returns the greatest common divisor"),
            new FuncDescriptor("Math & Trig", "INT", "INT(Number)", "Rounds a number down to the nearest integer"),
            new FuncDescriptor("Math & Trig", "LCM", "LCM(number1, number2, ...)", "Returns the least common multiple"),
            new FuncDescriptor("Math & Trig", "LN", "LN(Number)", "Returns the natural logarithm of a number"),
            new FuncDescriptor("Math & Trig", "LOG", "LOG(Number, base)", "Returns the logarithm of a number to a specified base"),
            new FuncDescriptor("Math & Trig", "LOG10", "LOG10(Number)", "Returns the base-10 logarithm of a number"),
            new FuncDescriptor("Math & Trig", "MDETERM", "MDETERM(array)", "Returns the matrix determinant of an array"),
            new FuncDescriptor("Math & Trig", "MINVERSE", "MINVERSE(array)", "Returns the matrix inverse of an array"),
            new FuncDescriptor("Math & Trig", "MMULT", "MMULT(array1, array2)", "Returns the matrix product of two arrays"),
            new FuncDescriptor("Math & Trig", "MOD", "MOD(number, divisor)", "Returns the remainder from division"),
            new FuncDescriptor("Math & Trig", "MROUND", "MROUND(number, multiple)", "Returns a number rounded to the desired multiple"),
            new FuncDescriptor("Math & Trig", "MULTINOMIAL", "MULTINOMIAL(number1, number2, ...)", "Returns the multinomial of a set of numbers"),
            new FuncDescriptor("Math & Trig", "ODD", "ODD(number)", "Rounds a number up to the nearest odd integer"),
            new FuncDescriptor("Math & Trig", "PI", "PI()", "Returns the value of pi"),
            new FuncDescriptor("Math & Trig", "POWER", "POWER(number, power)", "Returns the result of a number raised to a power"),
            new FuncDescriptor("Math & Trig", "PRODUCT", "PRODUCT(number1, number2, ...)", "Multiplies its arguments"),
            new FuncDescriptor("Math & Trig", "QUOTIENT", "QUOTIENT(numerator, denominator)", "Returns the integer portion of a division"),
            new FuncDescriptor("Math & Trig", "RADIANS", "RADIANS(angle)", "Converts degrees to radians"),
            new FuncDescriptor("Math & Trig", "RAND", "RAND()", "Returns a random number between 0 and 1"),
            new FuncDescriptor("Math & Trig", "RANDBETWEEN", "RANDBETWEEN(bottom, top)", "Returns a random number between the numbers you specify"),
            new FuncDescriptor("Math & Trig", "ROMAN", "ROMAN(number, form)", "Converts an arabic numeral to roman, as text"),
            new FuncDescriptor("Math & Trig", "ROUND", "ROUND(number, num_digits)", "Rounds a number to a specified number of digits"),
            new FuncDescriptor("Math & Trig", "ROUNDDOWN", "ROUNDDOWN(number, num_digits)", "Rounds a number down, toward zero"),
            new FuncDescriptor("Math & Trig", "ROUNDUP", "ROUNDUP(number, num_digits)", "Rounds a number up, away from zero"),
            new FuncDescriptor("Math & Trig", "SERIESSUM", "SERIESSUM(x, n, m, coefficients)", "Returns the sum of a power series based on the formula"),
            new FuncDescriptor("Math & Trig", "SIGN", "SIGN(number)", "Returns the sign of a number"),
            new FuncDescriptor("Math & Trig", "SIN", "SIN(number)", "Returns the sine of the given angle"),
            new FuncDescriptor("Math & Trig", "SINH", "SINH(number)", "Returns the hyperbolic sine of a number"),
            new FuncDescriptor("Math & Trig", "SQRT", "SQRT(number)", "Returns a positive square root"),
            new FuncDescriptor("Math & Trig", "SQRTPI", "SQRTPI(number)", "Returns the square root of (number * pi)"),
            new FuncDescriptor("Math & Trig", "SUBTOTAL", "SUBTOTAL(function_num, ref1, ref2, ...)", "Returns a subtotal in a list or database"),
            new FuncDescriptor("Math & Trig", "SUM", "SUM(number1, number2, ...)", "Adds its arguments"),
            new FuncDescriptor("Math & Trig", "SUMIF", "SUMIF(range, criteria, sum_range)", "Adds the cells specified by a given criteria"),
            new FuncDescriptor("Math & Trig", "SUMIFS", "SUMIFS(sum_range, criteria_range1, criteria1, [criteria_range2, criteria2], …)", "Adds the cells in a range that meet multiple criteria"),
            new FuncDescriptor("Math & Trig", "SUMPRODUCT", "SUMPRODUCT(array1, array2, array3, ...)", "Returns the sum of the products of corresponding array components"),
            new FuncDescriptor("Math & Trig", "SUMSQ", "SUMSQ(number1, number2, ...)", "Returns the sum of the squares of the arguments"),
            new FuncDescriptor("Math & Trig", "SUMX2MY2", "SUMX2MY2(array_x, array_y)", "Returns the sum of the difference of squares of corresponding values in two arrays"),
            new FuncDescriptor("Math & Trig", "SUMX2PY2", "SUMX2PY2(array_x, array_y)", "Returns the sum of the sum of squares of corresponding values in two arrays"),
            new FuncDescriptor("Math & Trig", "SUMXMY2", "SUMXMY2(array_x, array_y)", "Returns the sum of squares of differences of corresponding values in two arrays"),
            new FuncDescriptor("Math & Trig", "TAN", "TAN(number)", "Returns the tangent of a number"),
            new FuncDescriptor("Math & Trig", "TANH", "TANH(number)", "Returns the hyperbolic tangent of a number"),
            new FuncDescriptor("Math & Trig", "TRUNC", "TRUNC(number, num_digits)", "Truncates a number to an integer"),
            new FuncDescriptor("Statistical", "AVEDEV", "AVEDEV(number1, number2, ...)", "Returns the average of the absolute deviations of data points from their mean"),
            new FuncDescriptor("Statistical", "AVERAGE", "AVERAGE(Number1, Number2, …)", "Returns the average of its arguments"),
            new FuncDescriptor("Statistical", "AVERAGEA", "AVERAGEA(Value1, Value2, …)", "Returns the average of its arguments, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "AVERAGEIF", "AVERAGEIF(range,criteria,average_range)", "Returns the average (arithmetic mean) of all the cells in a range that meet a given criteria"),
            new FuncDescriptor("Statistical", "AVERAGEIFS", "AVERAGEIFS(average_range,criteria_range1,criteria1,criteria_range2,criteria2…)", "Returns the average (arithmetic mean) of all cells that meet multiple criteria."),
            new FuncDescriptor("Statistical", "BETADIST", "BETADIST(x, alpha, beta, A, B)", "Returns the beta cumulative distribution function"),
            new FuncDescriptor("Statistical", "BETAINV", "BETAINV(probability, alpha, beta, A, B)", "Returns the inverse of the cumulative distribution function for a specified beta distribution"),
            new FuncDescriptor("Statistical", "BINOMDIST", "BINOMDIST(number_s, trials, probability_s, cumulative)", "Returns the individual term binomial distribution probability"),
            new FuncDescriptor("Statistical", "CHIDIST", "CHIDIST(x, degrees_freedom)", "Returns the one-tailed probability of the chi-squared distribution"),
            new FuncDescriptor("Statistical", "CHIINV", "CHIINV(probability, degrees_freedom)", "Returns the inverse of the one-tailed probability of the chi-squared distribution"),
            new FuncDescriptor("Statistical", "CHITEST", "CHITEST(actual_range, expected_range)", "Returns the test for independence"),
            new FuncDescriptor("Statistical", "CONFIDENCE", "CONFIDENCE(alpha, standard_dev, size)", "Returns the confidence interval for a population mean"),
            new FuncDescriptor("Statistical", "CORREL", "CORREL(array1, array2)", "Returns the correlation coefficient between two data sets"),
            new FuncDescriptor("Statistical", "COUNT", "COUNT(value1, value2, ...)", "Counts how many numbers are in the list of arguments"),
            new FuncDescriptor("Statistical", "COUNTA", "COUNTA(value1, value2, ...)", "Counts how many values are in the list of arguments"),
            new FuncDescriptor("Statistical", "COUNTBLANK", "COUNTBLANK(range)", "Counts the number of blank cells within a range"),
            new FuncDescriptor("Statistical", "COUNTIF", "COUNTIF(range, criteria)", "Counts the number of cells within a range that meet the given criteria"),
            new FuncDescriptor("Statistical", "COUNTIFS", "COUNTIFS(criteria_range1, criteria1, [criteria_range2, criteria2]…)", "Counts the number of cells within a range that meet multiple criteria"),
            new FuncDescriptor("Statistical", "COVAR", "COVAR(array1, array2)", "Returns covariance, the average of the products of paired deviations"),
            new FuncDescriptor("Statistical", "CRITBINOM", "CRITBINOM(trials, probability_s, alpha)", "Returns the smallest value for which the cumulative binomial distribution is less than or equal to a criterion value"),
            new FuncDescriptor("Statistical", "DEVSQ", "DEVSQ(number1, number2, ...)", "Returns the sum of squares of deviations"),
            new FuncDescriptor("Statistical", "EXPONDIST", "EXPONDIST(x, lambda, cumulative)", "Returns the exponential distribution"),
            new FuncDescriptor("Statistical", "FDIST", "FDIST(x, degrees_freedom1, degrees_freedom2)", "Returns the F probability distribution"),
            new FuncDescriptor("Statistical", "FINV", "FINV(probability, degrees_freedom1,  degrees_freedom2)", "Returns the inverse of the F probability distribution"),
            new FuncDescriptor("Statistical", "FISHER", "FISHER(x)", "Returns the Fisher transformation"),
            new FuncDescriptor("Statistical", "FISHERINV", "FISHERINV(y)", "Returns the inverse of the Fisher transformation"),
            new FuncDescriptor("Statistical", "FORECAST", "FORECAST(x, known_y's, known_x's)", "Returns a value along a linear trend"),
            new FuncDescriptor("Statistical", "FREQUENCY", "FREQUENCY(data_array, bins_array)", "Returns a frequency distribution as a vertical array"),
            new FuncDescriptor("Statistical", "FTEST", "FTEST(array1, array2)", "Returns the result of an F-test"),
            new FuncDescriptor("Statistical", "GAMMADIST", "GAMMADIST(x, alpha, beta, cumulative)", "Returns the gamma distribution"),
            new FuncDescriptor("Statistical", "GAMMAINV", "GAMMAINV(probability, alpha, beta)", "Returns the inverse of the gamma cumulative distribution"),
            new FuncDescriptor("Statistical", "GAMMALN", "GAMMALN(x)", "Returns the natural logarithm of the gamma function, Γ(x)"),
            new FuncDescriptor("Statistical", "GEOMEAN", "GEOMEAN(number1, number2, ...)", "Returns the geometric mean"),
            new FuncDescriptor("Statistical", "GROWTH", "GROWTH(known_y's, known_x's, new_x's, const)", "Returns values along an exponential trend"),
            new FuncDescriptor("Statistical", "HARMEAN", "HARMEAN(number1, number2, ...)", "Returns the harmonic mean"),
            new FuncDescriptor("Statistical", "HYPGEOMDIST", "HYPGEOMDIST(sample_s, number_sample,  population_s, number_population)", "Returns the hypergeometric distribution"),
            new FuncDescriptor("Statistical", "INTERCEPT", "INTERCEPT(known_y's, known_x's)", "Returns the intercept of the linear regression line"),
            new FuncDescriptor("Statistical", "KURT", "KURT(number1, number2, ...)", "Returns the kurtosis of a data set"),
            new FuncDescriptor("Statistical", "LARGE", "LARGE(array, k)", "Returns the k-th largest value in a data set"),
            new FuncDescriptor("Statistical", "LINEST", "LINEST(known_y's, known_x's, const, stats)", "Returns the parameters of a linear trend"),
            new FuncDescriptor("Statistical", "LOGEST", "LOGEST(known_y's, known_x's, const, stats)", "Returns the parameters of an exponential trend"),
            new FuncDescriptor("Statistical", "LOGINV", "LOGINV(probability, mean, standard_dev)", "Returns the inverse of the lognormal distribution"),
            new FuncDescriptor("Statistical", "LOGNORMDIST", "LOGNORMDIST(x, mean, standard_dev)", "Returns the cumulative lognormal distribution"),
            new FuncDescriptor("Statistical", "MAX", "MAX(number1, number2, ...)", "Returns the maximum value in a list of arguments"),
            new FuncDescriptor("Statistical", "MAXA", "MAXA(value1, value2, ...)", "Returns the maximum value in a list of arguments, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "MEDIAN", "MEDIAN(number1, number2, ...)", "Returns the median of the given numbers"),
            new FuncDescriptor("Statistical", "MIN", "MIN(number1, number2, ...)", "Returns the minimum value in a list of arguments"),
            new FuncDescriptor("Statistical", "MINA", "MINA(value1, value2, ...)", "Returns the smallest value in a list of arguments, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "MODE", "MODE(number1, number2, ...)", "Returns the most common value in a data set"),
            new FuncDescriptor("Statistical", "NEGBINOMDIST", "NEGBINOMDIST(number_f, number_s, probability_s)", "Returns the negative binomial distribution"),
            new FuncDescriptor("Statistical", "NORMDIST", "NORMDIST(x, mean, standard_dev, cumulative)", "Returns the normal cumulative distribution"),
            new FuncDescriptor("Statistical", "NORMINV", "NORMINV(probability, mean, standard_dev)", "Returns the inverse of the normal cumulative distribution"),
            new FuncDescriptor("Statistical", "NORMSDIST", "NORMSDIST(z)", "Returns the standard normal cumulative distribution"),
            new FuncDescriptor("Statistical", "NORMSINV", "NORMSINV(probability)", "Returns the inverse of the standard normal cumulative distribution"),
            new FuncDescriptor("Statistical", "PEARSON", "PEARSON(array1, array2)", "Returns the Pearson product moment correlation coefficient"),
            new FuncDescriptor("Statistical", "PERCENTILE", "PERCENTILE(array, k)", "Returns the k-th percentile of values in a range"),
            new FuncDescriptor("Statistical", "PERCENTRANK", "PERCENTRANK(array, x, significance)", "Returns the percentage rank of a value in a data set"),
            new FuncDescriptor("Statistical", "PERMUT", "PERMUT(number, number_chosen)", "Returns the number of permutations for a given number of objects"),
            new FuncDescriptor("Statistical", "POISSON", "POISSON(x, mean, cumulative)", "Returns the Poisson distribution"),
            new FuncDescriptor("Statistical", "PROB", "PROB(x_range, prob_range, lower_limit, upper_limit)", "Returns the probability that values in a range are between two limits"),
            new FuncDescriptor("Statistical", "QUARTILE", "QUARTILE(array, quart)", "Returns the quartile of a data set"),
            new FuncDescriptor("Statistical", "RANK", "RANK(number, ref, order)", "Returns the rank of a number in a list of numbers"),
            new FuncDescriptor("Statistical", "RSQ", "RSQ(known_y's, known_x's)", "Returns the square of the Pearson product moment correlation coefficient"),
            new FuncDescriptor("Statistical", "SKEW", "SKEW(number1, number2, ...)", "Returns the skewness of a distribution"),
            new FuncDescriptor("Statistical", "SLOPE", "SLOPE(known_y's, known_x's)", "Returns the slope of the linear regression line"),
            new FuncDescriptor("Statistical", "SMALL", "SMALL(array, k)", "Returns the k-th smallest value in a data set"),
            new FuncDescriptor("Statistical", "STANDARDIZE", "STANDARDIZE(x, mean, standard_dev)", "Returns a normalized value"),
            new FuncDescriptor("Statistical", "STDEV", "STDEV(number1, number2, ...)", "Estimates standard deviation based on a sample"),
            new FuncDescriptor("Statistical", "STDEVA", "STDEVA(value1, value2, ...)", "Estimates standard deviation based on a sample, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "STDEVP", "STDEVP(number1, number2, ...)", "Calculates standard deviation based on the entire population"),
            new FuncDescriptor("Statistical", "STDEVPA", "STDEVPA(value1, value2, ...)", "Calculates standard deviation based on the entire population, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "STEYX", "STEYX(known_y's, known_x's)", "Returns the standard error of the predicted y-value for each x in the regression"),
            new FuncDescriptor("Statistical", "TDIST", "TDIST(x, degrees_freedom, tails)", "Returns the Student's t-distribution"),
            new FuncDescriptor("Statistical", "TINV", "TINV(probability, degrees_freedom)", "Returns the inverse of the Student's t-distribution"),
            new FuncDescriptor("Statistical", "TREND", "TREND(known_y's, known_x's, new_x's, const)", "Returns values along a linear trend"),
            new FuncDescriptor("Statistical", "TRIMMEAN", "TRIMMEAN(array, percent)", "Returns the mean of the interior of a data set"),
            new FuncDescriptor("Statistical", "TTEST", "TTEST(array1, array2, tails, type)", "Returns the probability associated with a Student's t-test"),
            new FuncDescriptor("Statistical", "VAR", "VAR(number1, number2, ...)", "Estimates variance based on a sample"),
            new FuncDescriptor("Statistical", "VARA", "VARA(value1, value2, ...)", "Estimates variance based on a sample, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "VARP", "VARP(number1, number2, ...)", "Calculates variance based on the entire population"),
            new FuncDescriptor("Statistical", "VARPA", "VARPA(value1, value2, ...)", "Calculates variance based on the entire population, including numbers, text, and logical values"),
            new FuncDescriptor("Statistical", "WEIBULL", "WEIBULL(x, alpha, beta, cumulative)", "Returns the Weibull distribution"),
            new FuncDescriptor("Statistical", "ZTEST", "ZTEST(array, x, sigma)", "Returns the one-tailed probability-value of a z-test"),
            new FuncDescriptor("Text", "ASC", "ASC(Text)", "Changes full-width (double-byte) English letters or katakana within a character string to half-width (single-byte) characters"),
            new FuncDescriptor("Text", "BAHTTEXT", "BAHTTEXT(number)", "Converts a number to text, using the ß (baht) currency format"),
            new FuncDescriptor("Text", "CHAR", "CHAR(Number)", "Returns the character specified by the code number"),
            new FuncDescriptor("Text", "CLEAN", "CLEAN(text)", "Removes all nonprintable characters from text"),
            new FuncDescriptor("Text", "CODE", "CODE(text)", "Returns a numeric code for the first character in a text string"),
            new FuncDescriptor("Text", "CONCATENATE", "CONCATENATE (text1, text2, ...)", "Joins several text items into one text item"),
            new FuncDescriptor("Text", "DOLLAR", "DOLLAR(number, decimals)", "Converts a number to text, using the $ (dollar) currency format"),
            new FuncDescriptor("Text", "EXACT", "EXACT(text1, text2)", "Checks to see if two text values are identical"),
            new FuncDescriptor("Text", "FIND", "FIND(find_text, within_text, start_num)", "Finds one text value within another (case-sensitive)"),
            new FuncDescriptor("Text", "FINDB", "FINDB(find_text, within_text, start_num)", "Finds one text value within another (case-sensitive)"),
            new FuncDescriptor("Text", "FIXED", "FIXED(number, decimals, no_commas)", "Formats a number as text with a fixed number of decimals"),
            new FuncDescriptor("Text", "JIS", "JIS(text)", "Changes half-width (single-byte) English letters or katakana within a character string to full-width (double-byte) characters"),
            new FuncDescriptor("Text", "LEFT", "LEFT(text, num_chars)", "Returns the leftmost characters from a text value"),
            new FuncDescriptor("Text", "LEFTB", "LEFTB(text, num_bytes)", "Returns the leftmost characters from a text value"),
            new FuncDescriptor("Text", "LEN", "LEN(text)", "Returns the number of characters in a text string"),
            new FuncDescriptor("Text", "LENB", "LENB(text)", "Returns the number of characters in a text string"),
            new FuncDescriptor("Text", "LOWER", "LOWER(text)", "Converts text to lowercase"),
            new FuncDescriptor("Text", "MID", "MID(text, start_num, num_chars)", "Returns a specific number of characters from a text string starting at the position you specify"),
            new FuncDescriptor("Text", "MIDB", "MIDB(text, start_num, num_bytes)", "Returns a specific number of characters from a text string starting at the position you specify"),
            new FuncDescriptor("Text", "PHONETIC", "PHONETIC(reference)", "Extracts the phonetic (furigana) characters from a text string"),
            new FuncDescriptor("Text", "PROPER", "PROPER(text)", "Capitalizes the first letter in each word of a text value"),
            new FuncDescriptor("Text", "REPLACE", "REPLACE(old_text, start_num, num_chars, new_text)", "Replaces characters within text"),
            new FuncDescriptor("Text", "REPLACEB", "REPLACEB(old_text, start_num, num_bytes, new_text)", "Replaces characters within text"),
            new FuncDescriptor("Text", "REPT", "REPT(text, number_times)", "Repeats text a given number of times"),
            new FuncDescriptor("Text", "RIGHT", "RIGHT(text, num_chars)", "Returns the rightmost characters from a text value"),
            new FuncDescriptor("Text", "RIGHTB", "RIGHTB(text, num_bytes)", "Returns the rightmost characters from a text value"),
            new FuncDescriptor("Text", "SEARCH", "SEARCH(find_text, within_text, start_num)", "Finds one text value within another (not case-sensitive)"),
            new FuncDescriptor("Text", "SEARCHB", "SEARCHB(find_text, within_text, start_num)", "Finds one text value within another (not case-sensitive)"),
            new FuncDescriptor("Text", "SUBSTITUTE", "SUBSTITUTE(text, old_text, new_text, instance_num)", "Substitutes new text for old text in a text string"),
            new FuncDescriptor("Text", "T", "T(value)", "Converts its arguments to text"),
            new FuncDescriptor("Text", "TEXT", "TEXT(value, format_text)", "Formats a number and converts it to text"),
            new FuncDescriptor("Text", "TRIM", "TRIM(text)", "Removes spaces from text"),
            new FuncDescriptor("Text", "UPPER", "UPPER(text)", "Converts text to uppercase"),
            new FuncDescriptor("Text", "VALUE", "VALUE(text)", "Converts a text argument to a number"),
            new FuncDescriptor("Undocumented", "DATEDIF", "DATEDIF(start_date, end_date, unit)", "Calculates the number of days, months, or years between two dates. This function is provided for compatibility with Lotus 1-2-3."),
            new FuncDescriptor("Undocumented", "USDOLLAR", "USDOLLAR(Number, decimals)", "Converts a number to text, using currency format.")
        };
        #endregion

        #region Constructor




        /// <summary>
        /// Creates the control and runs one coloring pass straight away, so a new control is in the
        /// same state that any later text change would leave it in.
        /// </summary>
        public SyntaxColoringRichEditBoxExcel()
        {

            // Colorize reads Handle, which makes WinForms create the native window here if it does
            // not exist yet. With the initial empty text, Regex.Split returns a single empty
            // piece, so the loop colors a zero-length range. GetLastFunctionName returns null
            // because the caret is at index 0, so no tooltip appears.
            Colorize();

        }

        /// <summary>
        /// Gives access to the shared function table. Because the backing field is static,
        /// assigning a new array changes coloring and tooltips for every instance. Each control
        /// picks up the change at its next text change, not immediately, because nothing here
        /// triggers a new Colorize pass.
        /// </summary>
        public static FuncDescriptor[] ExcelFuncs
        {
            // Returns the live array itself rather than a copy, so a caller that replaces elements
            // in it changes what all controls match from their next coloring pass onward.
            get { return excelFuncs; }
            // Colorize and FindFuncDescriptor loop over this array without checking for null, so
            // the assigned value must be a non-null array. An empty array is accepted: no token is
            // ever colored blue and no tooltip is ever shown.
            set { excelFuncs = value; }

        }
        #endregion
        #region Protected Virtual method overrides
        /// <summary>
        /// Hide the ToolTip and set focus back to Control
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Any exception thrown while hiding the tooltip or focusing is caught and discarded
            // below. The same applies to exceptions from KeyDown handlers raised inside
            // base.OnKeyDown. Key handling then continues with no error reported to the caller.
            try
            {
                // Any key press dismisses the help tooltip. If the key then changes the text,
                // OnTextChanged runs Colorize, which may show a fresh tooltip for the new caret
                // position, such as right after the user types an opening parenthesis.
                toolTip1.Hide(this);
                // Puts input focus on this control before the key is passed on, so the following
                // keystrokes keep going to the text box.
                Focus();
                // Raises KeyDown for subscribers only after the tooltip has been hidden, so their
                // handlers run with the popup already gone.
                base.OnKeyDown(e);
            }
            catch (System.Exception)
            {
              
            }   
        }

        /// <summary>
        /// Colorize & if this is populated with a potentially valid function
        /// then provide the descriptiona and parameter help.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            
            // Coloring runs before the base call. This way TextChanged subscribers already see the
            // recolored text, the restored selection and any tooltip. Every text change, however
            // small, recolors the entire text, so the cost grows with both the text length and the
            // size of the function table.
            Colorize();
            
            // Raises TextChanged to subscribers once the coloring pass and tooltip handling are
            // finished.
            base.OnTextChanged(e);
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Colorize & if this is populated with a potentially valid function
        /// then provide the descriptiona and parameter help.
        /// </summary>


        private void Colorize()
        {

            // Hides any tooltip left from the previous pass first. A tooltip therefore stays
            // visible only while the caret is still directly after a recognized function name
            // followed by an opening parenthesis.
            toolTip1.Hide(this);

            // Starts at zero so the finally block always has a value to send back, even when a
            // call before the real mask is read throws.
            IntPtr eventMask = IntPtr.Zero;
            // The try/finally pairs each suspension with its restoration. Whatever happens while
            // coloring, the saved event mask is put back and painting is switched on again.
            // Without that, the control could be left frozen on screen or permanently silent.
            try
            {
                // Turns off painting. The loop below moves the selection once per token, and those
                // moves would otherwise be drawn one by one.
                SendMessage(Handle, WM_SETREDRAW, 0, IntPtr.Zero);
                // Saves the current event mask before replacing it, so the finally block can
                // restore the exact previous notification settings rather than a fixed default.
                eventMask = SendMessage(Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);
                // A zero mask stops the rich edit control from sending change and selection
                // notifications while this method rewrites the selection and colors. Without it,
                // handlers that react to those notifications would run once for every token.
                SendMessage(Handle, EM_SETEVENTMASK, 0, IntPtr.Zero);
                //Save current selection and any other form settings
                int curSelectStart = SelectionStart;
                // The user's caret position and selection length are saved because the loop below
                // borrows the selection to apply colors. They are put back before the tooltip
                // logic, which depends on where the real caret is.
                int curSelectLen = SelectionLength;

                //Color Excel functions
                int position = 0;
                // The capture group keeps each delimiter in the result array
                Regex r = new Regex("([\\n \\t{}=().,:;&])");
                // The delimiters are newline, space, tab, braces, equals, parentheses, period,
                // comma, colon, semicolon and ampersand. Because the pattern is a capture group,
                // Split keeps each delimiter as its own element. The pieces therefore join back
                // into Text exactly, and their lengths give correct offsets. For example,
                // "=SUM(A1)" splits into "", "=", "SUM", "(", "A1", ")" and "". Empty strings
                // appear where a delimiter starts or ends the text, or where two delimiters are
                // adjacent.
                string[] lines = r.Split(Text);
                // Each piece is handled at its own offset, and position always holds the index in
                // Text of the current piece's first character.
                foreach (string line in lines)
                {
                    // Tracing "=SUM(A1)", the pieces start at 0, 0, 1, 4, 5, 7 and 8, so "SUM" is
                    // selected from index 1 with length 3.
                    SelectionStart = position;
                    // Empty pieces give a zero-length selection, so the color assignments that
                    // follow change no visible character.
                    SelectionLength = line.Length;
                    // Every piece is reset to black first, so a token that no longer matches after
                    // an edit loses its earlier blue. Delimiters and cell references always end up
                    // black.
                    SelectionColor = Color.Black;
                    //Color functions
                    foreach (FuncDescriptor func in excelFuncs)
                    {
                        // The comparison covers the whole token and ignores case. "sum", "Sum" and
                        // "SUM" all match the SUM entry, but "SUMX" or "A1SUM" do not, because the
                        // token must equal the name exactly.
                        if (String.Compare(line, func.name, true) == 0)
                        {
                            // Matched function names get this blue. Changing this one value
                            // changes the highlight color for all matches.
                            SelectionColor = Color.FromArgb(24, 104, 207);
                            // Stops at the first matching entry. Later entries are not checked,
                            // and since they would set the same color, the result would be no
                            // different.
                            break;
                        }
                    }
                    // Position advances by every piece's length, delimiters and empty strings
                    // included, so it equals the start of the next piece. If the capture group
                    // were removed from the pattern, the delimiters would vanish from the array
                    // and every later color would land too far left.
                    position += line.Length;
                }
                //Restore current selection and any other form settings
                SelectionStart = curSelectStart;
                // Start is restored before length. Setting SelectionStart places the caret, and
                // the length then extends from there, reproducing the user's original range.
                SelectionLength = curSelectLen;

                // Looks back from the restored caret for a name written directly before an opening
                // parenthesis. The result is null when the caret is not right after a parenthesis,
                // possibly with whitespace between.
                string functionName = GetLastFunctionName();

                // A null result means the caret is not in a help position. Only the coloring is
                // applied, and the tooltip hidden at the start of this method stays hidden.
                if (functionName != null)
                {

                    // Resolves the extracted name to a table entry. An unknown name, or an empty
                    // string, gives null.
                    FuncDescriptor func = FindFuncDescriptor(functionName, excelFuncs);

                    // Only known functions get a tooltip. An unknown word before a parenthesis,
                    // such as a misspelled name, produces nothing.
                    if (func != null)
                    {

                        // Client coordinates of the character at the caret, so the tooltip appears
                        // beside the spot where the user is typing.
                        Point xy = this.GetPositionFromCharIndex(this.SelectionStart);

                        // The syntax line, such as "SUM(number1, number2, ...)", goes in the
                        // title, so the argument list appears above the description text.
                        toolTip1.ToolTipTitle = func.syntax;

                        // The tooltip is shown 5 pixels to the right of the caret at the same
                        // height, for 4000 milliseconds. OnKeyDown or the next Colorize call can
                        // hide it earlier.
                        toolTip1.Show(func.description, this, xy.X + 5, xy.Y, 4000);
                    }

                }
            }
            finally
            {
                // Puts back the mask saved before coloring, so change and selection notifications
                // resume for the user's own later edits. If reading the mask never happened, the
                // zero set at the start of the method is sent instead.
                SendMessage(Handle, EM_SETEVENTMASK, 0, eventMask);
                // Re-enables painting. Switching redraw back on does not repaint the changes made
                // while it was off, which is why Invalidate follows.
                SendMessage(Handle, WM_SETREDRAW, 1, IntPtr.Zero);
                // Requests a full repaint of the control, so the colors applied while painting was
                // suspended become visible.
                Invalidate();
 
            }
        }

        #endregion


        #region Visual Studio Component Designer Generated Methods
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Other methods

        /// <summary>
        /// Scans Text backwards from the caret. It skips whitespace, requires an opening
        /// parenthesis, skips whitespace again, then collects the run of letters and digits before
        /// it. It returns null when the caret is at index 0, when only whitespace precedes it, or
        /// when the last non-whitespace character is not "(". For example, with "=SUM (" and the
        /// caret at 6, the parenthesis is at 5, the space at 4 is skipped, and the result is "SUM".
        /// </summary>
        public string GetLastFunctionName()
        {

            // get the position of the insert Cursor
            int pos = this.SelectionStart - 1;
            // skip past white space

            while ((pos >= 0) && Char.IsWhiteSpace(this.Text, pos)) pos--;

            // if no function characters found then return null
            if (pos < 0) { return null; }

            // if no open parentheis found then return null
            if (this.Text[pos] != '(') { return null; }

            // skip past open parens

            // skip past white space
            pos--;
            while ((pos >= 0) && Char.IsWhiteSpace(this.Text, pos)) pos--;


            // if no function characters found then return null
            if (pos < 0) { return null; }


            // endpos marks the last character of the name. The loop below moves pos to the
            // character just before the name's first character.
            int endpos = pos;
            // skip past letters and digits of the function name
            while (pos >= 0)
            {

                // Examines one character at a time, moving right to left from the end of the name.
                char x = this.Text[pos];
                
                // Only letters and digits count as part of the name. A period, underscore, equals
                // sign or any other character ends it, so only the part after that character is
                // returned.
                if (Char.IsLetterOrDigit(x))
                {
                    // Keeps walking left while still inside the name. When the name begins at
                    // index 0, pos ends at -1 and the loop condition stops it.
                    pos--;
                }
                else 
                {
                    // The first character that is not a letter or digit ends the scan, with pos
                    // left on that character.
                    break;
                }
            }

            // Steps forward onto the name's first character. When the loop ran off the start of
            // the text, this turns -1 into 0.
            pos++;

            // The length is endpos - pos + 1. For "=SUM(" with the caret at 5, pos is 1 and endpos
            // is 3, giving "SUM". If the character before the parenthesis is not a letter or
            // digit, as in "=(" with the caret at 2, pos becomes endpos + 1. The result is then an
            // empty string rather than null.
            string text = this.Text.Substring(pos, endpos - pos + 1);
            // Callers must handle both null and an empty string. Colorize passes any non-null
            // result to FindFuncDescriptor, where an empty string matches no entry in the built-in
            // table.
            return text;

        }


        /// <summary>
        /// A linear search over the given array. It returns the first entry whose name equals text,
        /// ignoring case, and whose syntax contains an opening parenthesis, or null if none
        /// qualifies. It runs on every text change where a name precedes a parenthesis, so its cost
        /// grows with the table size.
        /// </summary>
        private FuncDescriptor FindFuncDescriptor(string text, FuncDescriptor[] funcs)
        {

            // Entries are checked in array order, so when two share a name, the earlier one is
            // returned.
            foreach (FuncDescriptor func in funcs)
            {
                // The name is compared first, and && short-circuits, so the syntax is examined
                // only for entries whose name already matches. Every built-in entry has a
                // parenthesis in its syntax. The second test only matters for entries assigned
                // through ExcelFuncs that lack one.
                if ((string.Compare(text, func.name, true) == 0) && (func.syntax.Contains("(")))
                {
                    // Returns the table entry itself. Colorize reads its syntax and description
                    // directly for the tooltip.
                    return func;
                }

            }

            // No entry qualified. This includes an empty array and a name that matches only
            // entries without a parenthesis in their syntax.
            return null;

        }

        #endregion



    }




}
