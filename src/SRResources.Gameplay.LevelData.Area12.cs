/*
 * Exposes the six LevelData assets of this area as typed static handles over a fixed read-only
 * table. GetContentsRecursive copies that table into a list once and caches it. That list backs
 * the typed recursive query, UnloadAllRecursive and LevelData's own combined list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		public sealed partial class LevelData {

			public sealed class Area12 {

				/// <summary>
				/// Positions here set the getter indices, and they do not follow level numbers:
				/// Level69Data is row 0 and Level67Data is row 3. A reorder without renumbering
				/// returns the wrong level, and no cast error signals it, because every row is a
				/// Resource&lt;LevelData&gt;.
				/// </summary>
				private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
					new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
					new Resource<global::LevelData>("Level69Data","Gameplay/LevelData/Area12/Level69Data"),
					new Resource<global::LevelData>("Level70Data","Gameplay/LevelData/Area12/Level70Data"),
					new Resource<global::LevelData>("Level68Data","Gameplay/LevelData/Area12/Level68Data"),
					new Resource<global::LevelData>("Level67Data","Gameplay/LevelData/Area12/Level67Data"),
					new Resource<global::LevelData>("Level72Data","Gameplay/LevelData/Area12/Level72Data"),
					new Resource<global::LevelData>("Level71Data","Gameplay/LevelData/Area12/Level71Data"),
				});

				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area12/Level69Data</summary>
				public static Resource<global::LevelData> Level69Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[0]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area12/Level70Data</summary>
				public static Resource<global::LevelData> Level70Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[1]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area12/Level68Data</summary>
				public static Resource<global::LevelData> Level68Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[2]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area12/Level67Data</summary>
				public static Resource<global::LevelData> Level67Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[3]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area12/Level72Data</summary>
				public static Resource<global::LevelData> Level72Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[4]; }
				}
				
				///<summary>Provides static typed access to resources located at /Gameplay/LevelData/Area12/Level71Data</summary>
				public static Resource<global::LevelData> Level71Data {
					get { return (Resource<global::LevelData>)__ts_internal_resources[5]; }
				}
				
				public static IList<global::TypeSafe.IResource> GetContents ()
				{
	                // Returns the shared ReadOnlyCollection itself, not a copy, so Add or Remove
	                // on it throws NotSupportedException.
	                return __ts_internal_resources;
	            }

	            /// <summary>
	            /// Null until the first recursive lookup. The table never changes, so once this
	            /// cache is set it stays accurate.
	            /// </summary>
	            private static IList<IResource> __ts_internal_recursiveLookupCache;

	            public static IList<IResource> GetContentsRecursive()
	            {
	                if(__ts_internal_recursiveLookupCache != null)
	                    return __ts_internal_recursiveLookupCache;
	                
	                var list = new List<IResource>();
	                // There are no nested folders, so the list is these six rows. LevelData's
	                // combined list puts them at positions 12–17, after Area4 and Area7.
	                list.AddRange(GetContents());
	                
	                __ts_internal_recursiveLookupCache = list;
	                return __ts_internal_recursiveLookupCache;
				}

				public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
				{
					// TypeSafeUtil.GetResourcesOfType decides which rows match TResource; here
					// every row is declared as Resource<LevelData>.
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
					// Same six rows as UnloadAll, with the recursive cache built first if no
					// earlier call built it.
					TypeSafeUtil.UnloadAll(GetContentsRecursive());
				}
				
				
				/// <summary>
				/// Private, keeping Area12 static-only.
				/// </summary>
				private Area12 () {}

			}

		}

	}

}
