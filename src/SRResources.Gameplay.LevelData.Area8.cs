/*
 * Gives typed static access to the six LevelData assets of this area, each tied to a fixed slot of
 * one read-only table. GetContentsRecursive copies that table on first use and caches the copy.
 * The typed recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive share that
 * cached list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area8 {

				/// <summary>
				/// Getter indices follow this order rather than level numbers: Level44Data is row 0
				/// and Level43Data is row 5. All rows share one type, so moving a row without
				/// renumbering its getter silently yields another level.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level44Data","Gameplay/LevelData/Area8/Level44Data"),
					new Resource<global::LevelData>("Level46Data","Gameplay/LevelData/Area8/Level46Data"),
					new Resource<global::LevelData>("Level48Data","Gameplay/LevelData/Area8/Level48Data"),
					new Resource<global::LevelData>("Level45Data","Gameplay/LevelData/Area8/Level45Data"),
					new Resource<global::LevelData>("Level47Data","Gameplay/LevelData/Area8/Level47Data"),
					new Resource<global::LevelData>("Level43Data","Gameplay/LevelData/Area8/Level43Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area8/Level44Data</summary>
				public static Resource<global::LevelData> Level44Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area8/Level46Data</summary>
				public static Resource<global::LevelData> Level46Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area8/Level48Data</summary>
				public static Resource<global::LevelData> Level48Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area8/Level45Data</summary>
				public static Resource<global::LevelData> Level45Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area8/Level47Data</summary>
				public static Resource<global::LevelData> Level47Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area8/Level43Data</summary>
				public static Resource<global::LevelData> Level43Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns the same read-only instance each call; Add or Remove on it throws
	                // NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until GetContentsRecursive first runs. The table never changes, so the
	            /// cache never needs refreshing.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // No nested folders, so the list holds six entries. LevelData's combined list
	                // puts them at positions 72–77, after Area14.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// TypeSafeUtil.GetResourcesOfType picks the rows that fit TResource; each row
					// here is a Resource<LevelData>.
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
					// Same six rows as UnloadAll, plus building the recursive cache if no earlier
					// call did.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private constructor, so Area8 is static-only.
				/// </summary>
				private Area8 () {}

			}

		}

	}

}
