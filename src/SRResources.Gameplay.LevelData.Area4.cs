/*
 * Gives typed static access to the six LevelData assets of this area, each read from a fixed slot
 * of a read-only table. GetContentsRecursive copies that table once and caches the copy.
 * LevelData.GetContentsRecursive adds this list before any other area's.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area4 {

				/// <summary>
				/// Getter indices follow row order, which is not numeric: Level21Data is row 0, and
				/// Level19Data is row 4. All rows share one type, so a row moved without
				/// renumbering its getter silently returns a neighbouring level.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level21Data","Gameplay/LevelData/Area4/Level21Data"),
					new Resource<global::LevelData>("Level20Data","Gameplay/LevelData/Area4/Level20Data"),
					new Resource<global::LevelData>("Level24Data","Gameplay/LevelData/Area4/Level24Data"),
					new Resource<global::LevelData>("Level23Data","Gameplay/LevelData/Area4/Level23Data"),
					new Resource<global::LevelData>("Level19Data","Gameplay/LevelData/Area4/Level19Data"),
					new Resource<global::LevelData>("Level22Data","Gameplay/LevelData/Area4/Level22Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area4/Level21Data</summary>
				public static Resource<global::LevelData> Level21Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area4/Level20Data</summary>
				public static Resource<global::LevelData> Level20Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area4/Level24Data</summary>
				public static Resource<global::LevelData> Level24Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area4/Level23Data</summary>
				public static Resource<global::LevelData> Level23Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area4/Level19Data</summary>
				public static Resource<global::LevelData> Level19Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area4/Level22Data</summary>
				public static Resource<global::LevelData> Level22Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns the shared table itself; as a ReadOnlyCollection, it throws
	                // NotSupportedException on Add or Remove.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until GetContentsRecursive first runs, then reused by every later call.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // With no nested folders, the list is these six rows. LevelData appends Area4
	                // first, so they become positions 0–5 of the combined level list.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Matching rows to TResource is done by TypeSafeUtil.GetResourcesOfType; all
					// rows here are Resource<LevelData>.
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
					// Same six rows as UnloadAll, and it also fills the recursive cache if no
					// earlier call did.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private; Area4 exists only as a static holder.
				/// </summary>
				private Area4 () {}

			}

		}

	}

}
