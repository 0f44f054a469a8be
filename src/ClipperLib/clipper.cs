/*******************************************************************************
* This is a translation of the Delphi Clipper library and the naming style     *
* used has retained a Delphi flavour.                                          *
*******************************************************************************/

namespace ClipperLib
{
	/// <summary>
	/// Boolean operation applied between subject and clip polygons.
	/// </summary>
	public enum ClipType
	{
		ctIntersection, ctUnion, ctDifference, ctXor
	};
	public enum PolyType
	{
		ptSubject, ptClip
	};
	//By far the most widely used winding rules for polygon filling are
	//EvenOdd & NonZero (GDI, GDI+, XLib, OpenGL, Cairo, AGG, Quartz, SVG, Gr32)
	//Others rules include Positive, Negative and ABS_GTR_EQ_TWO (only in OpenGL)
	//see http://glprogramming.com/red/chapter11.html
	public enum PolyFillType
	{
		/// <summary>
		/// Rule deciding which regions count as inside when paths overlap or self-intersect.
		/// </summary>
		pftEvenOdd, pftNonZero, pftPositive, pftNegative
	};

	public enum JoinType
	{
		/// <summary>
		/// Corner shape used when offsetting paths.
		/// </summary>
		jtSquare, jtRound, jtMiter
	};
	public enum EndType
	{
		/// <summary>
		/// How path ends are treated when offsetting, closed shapes or open line caps.
		/// </summary>
		etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound
	};

	public enum EndType_
	{
		etClosed, etButt, etSquare, etRound
	};

	internal enum EdgeSide
	{
		esLeft, esRight
	};

	internal enum Direction
	{
		dRightToLeft, dLeftToRight
	};

} //end ClipperLib namespace
