/*
 * Exposes the six LevelData assets of this area as typed static handles, each read from a fixed
 * slot of one read-only table. GetContentsRecursive copies that table once into a cached list. The
 * typed recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive all draw from that
 * list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area1 {

				/// <summary>
				/// Row order sets each getter's index, and it is not level order: Level6Data is row
				/// 0 and Level1Data is row 4. Every row is a Resource&lt;LevelData&gt;, so
				/// reordering rows without renumbering the getters returns the wrong level with no
				/// cast error.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level6Data","Gameplay/LevelData/Area1/Level6Data"),
					new Resource<global::LevelData>("Level2Data","Gameplay/LevelData/Area1/Level2Data"),
					new Resource<global::LevelData>("Level3Data","Gameplay/LevelData/Area1/Level3Data"),
					new Resource<global::LevelData>("Level5Data","Gameplay/LevelData/Area1/Level5Data"),
					new Resource<global::LevelData>("Level1Data","Gameplay/LevelData/Area1/Level1Data"),
					new Resource<global::LevelData>("Level4Data","Gameplay/LevelData/Area1/Level4Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area1/Level6Data</summary>
				public static Resource<global::LevelData> Level6Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area1/Level2Data</summary>
				public static Resource<global::LevelData> Level2Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area1/Level3Data</summary>
				public static Resource<global::LevelData> Level3Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area1/Level5Data</summary>
				public static Resource<global::LevelData> Level5Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area1/Level1Data</summary>
				public static Resource<global::LevelData> Level1Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area1/Level4Data</summary>
				public static Resource<global::LevelData> Level4Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Hands back the one shared table, not a copy; calling Add or Remove through
	                // it throws NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first GetContentsRecursive call. The table is fixed once static
	            /// initialisation ends, so the list kept here never goes stale.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // With no nested classes, the list is the six rows in table order. LevelData's
	                // combined list places them at positions 30–35, after Area4, Area7, Area12,
	                // Area9 and Area5.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Choosing rows by TResource happens inside TypeSafeUtil.GetResourcesOfType;
					// every row here is declared as Resource<LevelData>.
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
					// Covers the same six rows as UnloadAll, but also builds the recursive cache
					// if no earlier call has done so.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private, so no instance can be made; every member is static.
				/// </summary>
				private Area1 () {}

			}

		}

	}

}
