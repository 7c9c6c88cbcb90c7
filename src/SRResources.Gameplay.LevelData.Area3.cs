/*
 * Exposes the six LevelData assets of this area as typed static handles over one fixed read-only
 * table. A recursive list is copied from the table on first request and cached. The typed
 * recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive all share that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area3 {

				/// <summary>
				/// Positions set the getter indices and do not follow level numbers: Level17Data is
				/// row 0 and Level13Data is row 5. Since every row is a Resource&lt;LevelData&gt;,
				/// moving one without renumbering returns the wrong level silently.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level17Data","Gameplay/LevelData/Area3/Level17Data"),
					new Resource<global::LevelData>("Level16Data","Gameplay/LevelData/Area3/Level16Data"),
					new Resource<global::LevelData>("Level14Data","Gameplay/LevelData/Area3/Level14Data"),
					new Resource<global::LevelData>("Level15Data","Gameplay/LevelData/Area3/Level15Data"),
					new Resource<global::LevelData>("Level18Data","Gameplay/LevelData/Area3/Level18Data"),
					new Resource<global::LevelData>("Level13Data","Gameplay/LevelData/Area3/Level13Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area3/Level17Data</summary>
				public static Resource<global::LevelData> Level17Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area3/Level16Data</summary>
				public static Resource<global::LevelData> Level16Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area3/Level14Data</summary>
				public static Resource<global::LevelData> Level14Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area3/Level15Data</summary>
				public static Resource<global::LevelData> Level15Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area3/Level18Data</summary>
				public static Resource<global::LevelData> Level18Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area3/Level13Data</summary>
				public static Resource<global::LevelData> Level13Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // The same read-only instance is returned each time; adding or removing
	                // through it throws NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive lookup, then kept; the fixed table means it never
	            /// goes stale.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // No nested classes, so six entries go in. LevelData's combined list places
	                // them at positions 60–65, after Area13.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Which rows suit TResource is settled in TypeSafeUtil.GetResourcesOfType;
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
					// Unloads the same six rows as UnloadAll, building the recursive cache first
					// if it is still empty.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private, so Area3 is never instantiated.
				/// </summary>
				private Area3 () {}

			}

		}

	}

}
