/*
 * Holds typed static handles for the six LevelData assets of this area, each read from one fixed
 * slot of a read-only table. A recursive list is copied from that table on first request and
 * cached. That list is shared by the typed recursive query, UnloadAllRecursive and
 * LevelData.GetContentsRecursive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area11 {

				/// <summary>
				/// Getter indices follow this row order, which skips around: Level61Data is row 0,
				/// but Level66Data is row 1. All rows have the same type, so a row moved without
				/// renumbering its getter silently returns a neighbouring level.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level61Data","Gameplay/LevelData/Area11/Level61Data"),
					new Resource<global::LevelData>("Level66Data","Gameplay/LevelData/Area11/Level66Data"),
					new Resource<global::LevelData>("Level62Data","Gameplay/LevelData/Area11/Level62Data"),
					new Resource<global::LevelData>("Level65Data","Gameplay/LevelData/Area11/Level65Data"),
					new Resource<global::LevelData>("Level63Data","Gameplay/LevelData/Area11/Level63Data"),
					new Resource<global::LevelData>("Level64Data","Gameplay/LevelData/Area11/Level64Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area11/Level61Data</summary>
				public static Resource<global::LevelData> Level61Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area11/Level66Data</summary>
				public static Resource<global::LevelData> Level66Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area11/Level62Data</summary>
				public static Resource<global::LevelData> Level62Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area11/Level65Data</summary>
				public static Resource<global::LevelData> Level65Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area11/Level63Data</summary>
				public static Resource<global::LevelData> Level63Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area11/Level64Data</summary>
				public static Resource<global::LevelData> Level64Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // The same read-only instance comes back on every call; trying to add or
	                // remove through it throws NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Stays null until GetContentsRecursive first runs, then holds the list built by
	            /// that call for the rest of the run.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // The area has no nested classes, so exactly six entries go in. In LevelData's
	                // combined list they occupy positions 48–53, following Area2.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// Row selection by TResource is left to TypeSafeUtil.GetResourcesOfType; every
					// row here is a Resource<LevelData>.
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
					// Reaches the same six rows as UnloadAll; the first call to it also leaves the
					// recursive cache filled.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private constructor, so Area11 serves purely as a static holder.
				/// </summary>
				private Area11 () {}

			}

		}

	}

}
