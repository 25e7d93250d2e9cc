/*
 * Holds the default level names for a six-level date hierarchy, from year down to date, and one
 * member-name template per level. Each template's braced token names its date part. All fields are
 * public, so callers can change any default after construction.
 */
using System;

using OlapControls;

namespace CubeBuilder
{
	public class CubeDateTimeInfo
	{
		public string YearMemberNameTemplate;
		public string HalfYearMemberNameTemplate;
		public string QuarterMemberNameTemplate;
		public string MonthMemberNameTemplate;
		public string WeekMemberNameTemplate;
		public string DateMemberNameTemplate;

		public string YearLevelName;
		public string HalfYearLevelName;
		public string QuarterLevelName;
		public string MonthLevelName;
		public string WeekLevelName;
		public string DateLevelName;

		public CubeDateTimeInfo()
		{
			// Only the text outside the braces differs between templates; for example, "HY" and
			// "Q" prefix the half-year and quarter tokens.
			YearMemberNameTemplate = "{Year}";
			HalfYearMemberNameTemplate = "HY{HalfYear}";
			QuarterMemberNameTemplate = "Q{Quarter}";
			MonthMemberNameTemplate = "{Month}";
			WeekMemberNameTemplate = "Week {Week}";
			DateMemberNameTemplate = "{Date}";

			YearLevelName = "Year";
			HalfYearLevelName = "Half Year";
			QuarterLevelName = "Quarter";
			MonthLevelName = "Month";
			WeekLevelName = "Week";
			DateLevelName = "Date";
		}
	}
}
