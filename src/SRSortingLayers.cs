/*
 * The same read-only lookup pattern for sorting layers, holding a single TypeSafe SortingLayer,
 * Default, at index 0, reachable by name or through All.
 */
using TypeSafe;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public sealed class SRSortingLayers
{
	private const string _tsInternal = "1.3.2-Unity5";

	private SRSortingLayers() {}

	public static SortingLayer Default
	{
		get { return __all[0]; }
	}

	public static IList<SortingLayer> All { get { return __all; } }
	private static IList<SortingLayer> __all = new ReadOnlyCollection<SortingLayer>(new [] { new SortingLayer("Default", 0) });
}
