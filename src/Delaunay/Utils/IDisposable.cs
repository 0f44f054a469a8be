/*
 * Own single-method Dispose contract, a distinct type from System.IDisposable.
 */
using System;

namespace Delaunay.Utils
{
	public interface IDisposable
	{
		void Dispose ();
	}

}
