/*
 * Aggregates the References subfolders. Its own table is empty, so all content comes from the four
 * nested classes through a cached recursive list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class References {

		/// <summary>
		/// Empty, so GetContents, the typed GetContents and UnloadAll find nothing here.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
		});

		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            return __ts_internal_resources;
        }

        private static IList<IResource> __ts_internal_recursiveLookupCache;

        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            list.AddRange(GetContents());
            // Order is Sprites, Textures, Prefabs, Sounds, giving 3 + 4 + 1 + 1 = 9 entries. The
            // L_ES sprite lands at 2 and the L_ES texture at 3.
            list.AddRange(SRResources.References.Sprites.GetContentsRecursive());
            list.AddRange(SRResources.References.Textures.GetContentsRecursive());
            list.AddRange(SRResources.References.Prefabs.GetContentsRecursive());
            list.AddRange(SRResources.References.Sounds.GetContentsRecursive());
            
            // Later calls, including those from SRResources.GetContentsRecursive, get this same
            // list.
            __ts_internal_recursiveLookupCache = list;
            return __ts_internal_recursiveLookupCache;
		}

		public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
		{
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
			// This is the unload call that actually reaches References assets, since UnloadAll
			// sees only the empty table.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		
		
		/// <summary>
		/// Private; static access only.
		/// </summary>
		private References () {}

	}

}
