/*
 * Tags a value as one of two kinds, VERTEX or SITE.
 */
namespace Delaunay
{
	using Geo;

	using UnityEngine;

	public enum VertexOrSite {
		VERTEX,
		SITE
	}
}
