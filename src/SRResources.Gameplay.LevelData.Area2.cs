/*
 * Holds typed static handles for the six LevelData assets of this area, each backed by a fixed
 * position in one read-only table. The recursive list is a one-time cached copy of that table.
 * That copy feeds the typed recursive query, UnloadAllRecursive and
 * LevelData.GetContentsRecursive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area2 {

				/// <summary>
				/// The getters read these rows by position, and the order is mixed: Level10Data is
				/// row 0, and Level7Data is row 2. All rows have the same type, so a reorder
				/// without renumbering returns a different level and raises no cast error.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level10Data","Gameplay/LevelData/Area2/Level10Data"),
					new Resource<global::LevelData>("Level12Data","Gameplay/LevelData/Area2/Level12Data"),
					new Resource<global::LevelData>("Level7Data","Gameplay/LevelData/Area2/Level7Data"),
					new Resource<global::LevelData>("Level11Data","Gameplay/LevelData/Area2/Level11Data"),
					new Resource<global::LevelData>("Level9Data","Gameplay/LevelData/Area2/Level9Data"),
					new Resource<global::LevelData>("Level8Data","Gameplay/LevelData/Area2/Level8Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area2/Level10Data</summary>
				public static Resource<global::LevelData> Level10Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area2/Level12Data</summary>
				public static Resource<global::LevelData> Level12Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area2/Level7Data</summary>
				public static Resource<global::LevelData> Level7Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area2/Level11Data</summary>
				public static Resource<global::LevelData> Level11Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area2/Level9Data</summary>
				public static Resource<global::LevelData> Level9Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area2/Level8Data</summary>
				public static Resource<global::LevelData> Level8Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Hands out the single shared ReadOnlyCollection; any mutating call on it
	                // throws NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until GetContentsRecursive first runs; afterwards it holds that list for
	            /// every later call.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // The area has no nested folders, so the list has just these six rows.
	                // LevelData's combined list puts them at positions 42–47, following Area10.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// TypeSafeUtil.GetResourcesOfType chooses the rows matching TResource; here
					// each row is a Resource<LevelData>.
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
					// filled.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private constructor, so Area2 is static-only.
				/// </summary>
				private Area2 () {}

			}

		}

	}

}
