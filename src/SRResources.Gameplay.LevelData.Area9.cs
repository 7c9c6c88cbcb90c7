/*
 * Exposes the six LevelData assets of this area as typed static handles, each read from one fixed
 * slot of a read-only table. A recursive list is copied from that table once and cached. The typed
 * recursive query, UnloadAllRecursive and LevelData.GetContentsRecursive all read that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area9 {

				/// <summary>
				/// Row positions set the getter indices and are not numeric: Level51Data is row 0
				/// while Level49Data is row 5. Every row is a Resource&lt;LevelData&gt;, so a
				/// reorder left unrenumbered returns the wrong level with no cast failure.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level51Data","Gameplay/LevelData/Area9/Level51Data"),
					new Resource<global::LevelData>("Level50Data","Gameplay/LevelData/Area9/Level50Data"),
					new Resource<global::LevelData>("Level52Data","Gameplay/LevelData/Area9/Level52Data"),
					new Resource<global::LevelData>("Level54Data","Gameplay/LevelData/Area9/Level54Data"),
					new Resource<global::LevelData>("Level53Data","Gameplay/LevelData/Area9/Level53Data"),
					new Resource<global::LevelData>("Level49Data","Gameplay/LevelData/Area9/Level49Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area9/Level51Data</summary>
				public static Resource<global::LevelData> Level51Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area9/Level50Data</summary>
				public static Resource<global::LevelData> Level50Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area9/Level52Data</summary>
				public static Resource<global::LevelData> Level52Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area9/Level54Data</summary>
				public static Resource<global::LevelData> Level54Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area9/Level53Data</summary>
				public static Resource<global::LevelData> Level53Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area9/Level49Data</summary>
				public static Resource<global::LevelData> Level49Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // The single shared ReadOnlyCollection is returned; mutating calls on it throw
	                // NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive call, then reused for every later one.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // With no nested classes, only these six rows are added. LevelData's combined
	                // list places them at positions 18–23, after Area12's rows.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Choosing rows by TResource is left to TypeSafeUtil.GetResourcesOfType; every
					// row is declared as Resource<LevelData>.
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
					// if it is still empty.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private; Area9 serves only through static members.
				/// </summary>
				private Area9 () {}

			}

		}

	}

}
