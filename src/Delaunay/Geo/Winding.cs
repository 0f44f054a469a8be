/*
 * Three-valued enum: NONE, or a CLOCKWISE or COUNTERCLOCKWISE orientation.
 */
namespace Delaunay.Geo
{
	public enum Winding {
		NONE,
		CLOCKWISE,
		COUNTERCLOCKWISE
	}
}
