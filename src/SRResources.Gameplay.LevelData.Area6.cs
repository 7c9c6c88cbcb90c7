/*
 * Holds typed static handles for the six LevelData assets of this area, each reading a fixed
 * position in one read-only table. GetContentsRecursive caches a one-time copy of that table. That
 * copy is what the typed recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive
 * use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area6 {

				/// <summary>
				/// The getters depend on this row order, which is not level order: Level32Data is
				/// row 0, and Level31Data is row 5. All rows are Resource&lt;LevelData&gt;, so a
				/// row moved without renumbering returns another level silently.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level32Data","Gameplay/LevelData/Area6/Level32Data"),
					new Resource<global::LevelData>("Level35Data","Gameplay/LevelData/Area6/Level35Data"),
					new Resource<global::LevelData>("Level36Data","Gameplay/LevelData/Area6/Level36Data"),
					new Resource<global::LevelData>("Level33Data","Gameplay/LevelData/Area6/Level33Data"),
					new Resource<global::LevelData>("Level34Data","Gameplay/LevelData/Area6/Level34Data"),
					new Resource<global::LevelData>("Level31Data","Gameplay/LevelData/Area6/Level31Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area6/Level32Data</summary>
				public static Resource<global::LevelData> Level32Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area6/Level35Data</summary>
				public static Resource<global::LevelData> Level35Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area6/Level36Data</summary>
				public static Resource<global::LevelData> Level36Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area6/Level33Data</summary>
				public static Resource<global::LevelData>  Level33Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area6/Level34Data</summary>
				public static Resource<global::LevelData>  Level34Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area6/Level31Data</summary>
				public static Resource<global::LevelData>  Level31Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // The same read-only instance every call; Add or Remove through it throws
	                // NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until GetContentsRecursive first runs, then returned unchanged from then
	            /// on.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // The area has no nested folders, so six entries go in. LevelData appends
	                // Area6 last, so these rows end its combined list at positions 78–83.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Row selection by TResource is handled inside
					// TypeSafeUtil.GetResourcesOfType; every row is a Resource<LevelData>.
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
					// Same six rows as UnloadAll; the first call also leaves the recursive cache
					// built.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private, so Area6 is used only through static members.
				/// </summary>
				private Area6 () {}

			}

		}

	}

}
