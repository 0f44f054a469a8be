/*
 * Contract for any object that exposes one Vector2 position, Coord.
 */
namespace Delaunay
{
	using Utils;
	using Geo;

	using UnityEngine;

	public interface ICoord
	{
		Vector2 Coord{ get; }
	}
}
