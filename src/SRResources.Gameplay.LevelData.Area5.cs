/*
 * Exposes the six LevelData assets of this area as typed static handles, each backed by one fixed
 * slot of a read-only table. The recursive list is copied from that table on first use and cached.
 * The typed recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive read from that
 * cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area5 {

				/// <summary>
				/// Rows map to getters by position, and levels are shuffled: Level26Data is row 0
				/// and Level25Data is row 1. Every row is a Resource&lt;LevelData&gt;, so
				/// reordering without renumbering gives back the wrong level with no cast error.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level26Data","Gameplay/LevelData/Area5/Level26Data"),
					new Resource<global::LevelData>("Level25Data","Gameplay/LevelData/Area5/Level25Data"),
					new Resource<global::LevelData>("Level28Data","Gameplay/LevelData/Area5/Level28Data"),
					new Resource<global::LevelData>("Level30Data","Gameplay/LevelData/Area5/Level30Data"),
					new Resource<global::LevelData>("Level27Data","Gameplay/LevelData/Area5/Level27Data"),
					new Resource<global::LevelData>("Level29Data","Gameplay/LevelData/Area5/Level29Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area5/Level26Data</summary>
				public static Resource<global::LevelData> Level26Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area5/Level25Data</summary>
				public static Resource<global::LevelData> Level25Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area5/Level28Data</summary>
				public static Resource<global::LevelData> Level28Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area5/Level30Data</summary>
				public static Resource<global::LevelData> Level30Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area5/Level27Data</summary>
				public static Resource<global::LevelData> Level27Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area5/Level29Data</summary>
				public static Resource<global::LevelData> Level29Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns the one shared ReadOnlyCollection; mutating calls on it throw
	                // NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive call. The table is fixed, so the stored list
	            /// stays correct.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // No nested classes, so only six entries are added. LevelData's combined list
	                // puts them at positions 24–29, after Area9's rows.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// TypeSafeUtil.GetResourcesOfType decides which rows match TResource; each row
					// here is declared as Resource<LevelData>.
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
					// Covers the same six rows as UnloadAll, and builds the recursive cache first
					// if it is empty.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private constructor, so Area5 is static-only.
				/// </summary>
				private Area5 () {}

			}

		}

	}

}
