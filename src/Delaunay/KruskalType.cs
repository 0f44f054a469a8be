/*
 * Two-valued enum choosing between a MINIMUM and a MAXIMUM variant.
 */
namespace Delaunay
{
	using LR;



	public enum KruskalType {
		MINIMUM,
		MAXIMUM
	}
}
