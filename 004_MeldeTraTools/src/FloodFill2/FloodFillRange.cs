/*
 * One horizontal run of pixels to fill: from StartX to EndX on row Y.
 */
namespace FloodFill2
{
	public struct FloodFillRange
	{
		public int StartX;
		public int EndX;
		public int Y;
	}
}
