/*
 * Gathers every level asset under the LevelData folder into one list. Its own table is empty, so
 * all content comes from the fourteen area classes. GetContentsRecursive joins their recursive
 * lists once and caches the result, and the typed recursive query and UnloadAllRecursive both read
 * that cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			/// <summary>
			/// Empty, so GetContents, GetContents&lt;TResource&gt; and UnloadAll reach nothing;
			/// only the recursive members ever see a level.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			});

			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                return __ts_internal_resources;
            }

            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                list.AddRange(GetContents());
                // Areas are appended in this fixed order, not by area number, so list positions do
                // not follow area numbers: Area4 fills 0–5, Area7 fills 6–11, and Area6 ends the
                // list at 78–83. Each call here also fills that area's own cache.
                list.AddRange(SRResources.Gameplay.LevelData.Area4.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area7.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area12.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area9.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area5.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area1.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area10.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area2.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area11.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area13.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area3.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area14.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area8.GetContentsRecursive());
                list.AddRange(SRResources.Gameplay.LevelData.Area6.GetContentsRecursive());
                
                // Holds 0 + 14 × 6 = 84 entries, and later calls return this same list.
                __ts_internal_recursiveLookupCache = list;
                return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
			}
			
			public static void UnloadAll () 
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}
			
			public static void UnloadAllRecursive () 
			{
				// The only unload call here that touches level assets, since UnloadAll passes the
				// empty table.
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// Private; LevelData is used only through its static members.
			/// </summary>
			private LevelData () {}

		}

	}

}
