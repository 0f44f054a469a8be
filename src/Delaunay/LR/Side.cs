/*
 * Two-valued enum naming one of two sides, LEFT or RIGHT.
 */
namespace Delaunay.LR
{
	public enum Side {
		LEFT,
		RIGHT
	}
}
