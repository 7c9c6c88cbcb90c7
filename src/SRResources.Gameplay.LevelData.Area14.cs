/*
 * Exposes the six LevelData assets of this area as typed static handles, each reading a fixed slot
 * of one read-only table. GetContentsRecursive copies that table once into a cached list. The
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

			public sealed class Area14 {

				/// <summary>
				/// Row order fixes each getter's index and is not level order: Level81Data is row
				/// 0, while Level79Data is row 5. Every row is a Resource&lt;LevelData&gt;, so a
				/// row moved without renumbering gives back the wrong level with no error.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level81Data","Gameplay/LevelData/Area14/Level81Data"),
					new Resource<global::LevelData>("Level83Data","Gameplay/LevelData/Area14/Level83Data"),
					new Resource<global::LevelData>("Level84Data","Gameplay/LevelData/Area14/Level84Data"),
					new Resource<global::LevelData>("Level80Data","Gameplay/LevelData/Area14/Level80Data"),
					new Resource<global::LevelData>("Level82Data","Gameplay/LevelData/Area14/Level82Data"),
					new Resource<global::LevelData>("Level79Data","Gameplay/LevelData/Area14/Level79Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area14/Level81Data</summary>
				public static Resource<global::LevelData> Level81Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area14/Level83Data</summary>
				public static Resource<global::LevelData> Level83Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area14/Level84Data</summary>
				public static Resource<global::LevelData> Level84Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area14/Level80Data</summary>
				public static Resource<global::LevelData> Level80Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area14/Level82Data</summary>
				public static Resource<global::LevelData> Level82Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area14/Level79Data</summary>
				public static Resource<global::LevelData> Level79Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns the shared read-only table, not a copy; Add or Remove on it throws
	                // NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive call. Since the table is fixed, the list stored
	            /// here never needs rebuilding.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // No nested classes, so the list holds six entries. LevelData's combined list
	                // places them at positions 66–71, after Area3's rows.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Selection by TResource happens inside TypeSafeUtil.GetResourcesOfType; all
					// rows are declared as Resource<LevelData>.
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
					// Covers the same six rows as UnloadAll, and builds the recursive cache if no
					// earlier call has done so.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private, so Area14 is used only through static members.
				/// </summary>
				private Area14 () {}

			}

		}

	}

}
