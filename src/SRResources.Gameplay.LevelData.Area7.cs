/*
 * Exposes the six LevelData assets of this area as typed static handles over a fixed read-only
 * table. The recursive list is copied once from that table and cached.
 * LevelData.GetContentsRecursive appends this list second, right after Area4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area7 {

				/// <summary>
				/// Position decides each getter's index, and levels are out of order: Level40Data
				/// is row 0 and Level37Data is row 2. Every row has the same type, so a reorder
				/// without renumbering returns the wrong level and raises no error.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level40Data","Gameplay/LevelData/Area7/Level40Data"),
					new Resource<global::LevelData>("Level41Data","Gameplay/LevelData/Area7/Level41Data"),
					new Resource<global::LevelData>("Level37Data","Gameplay/LevelData/Area7/Level37Data"),
					new Resource<global::LevelData>("Level38Data","Gameplay/LevelData/Area7/Level38Data"),
					new Resource<global::LevelData>("Level39Data","Gameplay/LevelData/Area7/Level39Data"),
					new Resource<global::LevelData>("Level42Data","Gameplay/LevelData/Area7/Level42Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area7/Level40Data</summary>
				public static Resource<global::LevelData> Level40Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area7/Level41Data</summary>
				public static Resource<global::LevelData> Level41Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area7/Level37Data</summary>
				public static Resource<global::LevelData> Level37Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area7/Level38Data</summary>
				public static Resource<global::LevelData> Level38Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area7/Level39Data</summary>
				public static Resource<global::LevelData> Level39Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area7/Level42Data</summary>
				public static Resource<global::LevelData> Level42Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Hands back the shared ReadOnlyCollection; mutating calls throw
	                // NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive lookup; after that, every call returns the list
	            /// kept here.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // No nested classes, so the list is six rows. LevelData's combined list has
	                // them at positions 6–11.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Which rows match TResource is decided by TypeSafeUtil.GetResourcesOfType;
					// all rows here are declared as Resource<LevelData>.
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
					// if it is empty.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private; Area7 is never instantiated.
				/// </summary>
				private Area7 () {}

			}

		}

	}

}
