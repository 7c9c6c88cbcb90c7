/*
 * Gives typed static access to the six LevelData assets of this area, each backed by a fixed
 * position in one read-only table. The recursive list is built lazily from that table alone and
 * then cached. The typed recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive
 * all read that cached list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area10 {

				/// <summary>
				/// The getters index this table by position, and rows are not in level order:
				/// Level57Data is row 0 while Level55Data is row 2. Every row is a
				/// Resource&lt;LevelData&gt;, so moving a row without renumbering its getter yields
				/// a different level rather than a cast failure.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level57Data","Gameplay/LevelData/Area10/Level57Data"),
					new Resource<global::LevelData>("Level58Data","Gameplay/LevelData/Area10/Level58Data"),
					new Resource<global::LevelData>("Level55Data","Gameplay/LevelData/Area10/Level55Data"),
					new Resource<global::LevelData>("Level56Data","Gameplay/LevelData/Area10/Level56Data"),
					new Resource<global::LevelData>("Level59Data","Gameplay/LevelData/Area10/Level59Data"),
					new Resource<global::LevelData>("Level60Data","Gameplay/LevelData/Area10/Level60Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area10/Level57Data</summary>
				public static Resource<global::LevelData> Level57Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area10/Level58Data</summary>
				public static Resource<global::LevelData> Level58Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area10/Level55Data</summary>
				public static Resource<global::LevelData> Level55Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area10/Level56Data</summary>
				public static Resource<global::LevelData> Level56Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area10/Level59Data</summary>
				public static Resource<global::LevelData> Level59Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area10/Level60Data</summary>
				public static Resource<global::LevelData>  Level60Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns the single shared table instance. It is a ReadOnlyCollection, so any
	                // mutating call throws NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until GetContentsRecursive first runs; afterwards it keeps that list, and
	            /// every later call returns it unchanged.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // With no nested folders, the result is just the six table rows in table
	                // order. LevelData's combined list puts them at positions 36–41, right after
	                // Area1's rows.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Picking rows by TResource is done by TypeSafeUtil.GetResourcesOfType; all
					// rows here are declared as Resource<LevelData>.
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
					// Acts on the same six rows as UnloadAll. The only difference is that it first
					// fills the recursive cache if that cache is still empty.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private, so the class is never instantiated and is used only through its static
				/// members.
				/// </summary>
				private Area10 () {}

			}

		}

	}

}
