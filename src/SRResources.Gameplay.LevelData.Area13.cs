/*
 * Gives typed static access to the six LevelData assets of this area, each tied to one fixed slot
 * of a read-only table. The recursive list is copied from that table on first use and cached. The
 * typed recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive read from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area13 {

				/// <summary>
				/// Getters index rows by position, and the rows run almost in reverse: Level78Data
				/// is row 0 and Level73Data is row 5. Because all rows share one type, inserting or
				/// moving a row without renumbering returns another level silently.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level78Data","Gameplay/LevelData/Area13/Level78Data"),
					new Resource<global::LevelData>("Level76Data","Gameplay/LevelData/Area13/Level76Data"),
					new Resource<global::LevelData>("Level75Data","Gameplay/LevelData/Area13/Level75Data"),
					new Resource<global::LevelData>("Level77Data","Gameplay/LevelData/Area13/Level77Data"),
					new Resource<global::LevelData>("Level74Data","Gameplay/LevelData/Area13/Level74Data"),
					new Resource<global::LevelData>("Level73Data","Gameplay/LevelData/Area13/Level73Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area13/Level78Data</summary>
				public static Resource<global::LevelData> Level78Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area13/Level76Data</summary>
				public static Resource<global::LevelData> Level76Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area13/Level75Data</summary>
				public static Resource<global::LevelData> Level75Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area13/Level77Data</summary>
				public static Resource<global::LevelData> Level77Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area13/Level74Data</summary>
				public static Resource<global::LevelData>Level74Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area13/Level73Data</summary>
				public static Resource<global::LevelData>Level73Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // The one shared table instance is returned; mutating it throws
	                // NotSupportedException because it is a ReadOnlyCollection.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until GetContentsRecursive first runs, then reused unchanged for every
	            /// later call.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // Without nested classes, only these six rows are added. LevelData's combined
	                // list has them at positions 54–59, after Area11's rows.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Which rows fit TResource is decided in TypeSafeUtil.GetResourcesOfType;
					// every row here is Resource<LevelData>.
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
					// Unloads the same six rows as UnloadAll, and fills the recursive cache first
					// if it is still empty.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private; no instance of Area13 is ever made.
				/// </summary>
				private Area13 () {}

			}

		}

	}

}
