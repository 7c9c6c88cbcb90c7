/*
 * Exposes three sprite assets from the Icons folder as typed static handles over a fixed read-only
 * table. GetContentsRecursive builds a cached list from that table, and the typed query and the
 * unload helpers work from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed class Icons {

		/// <summary>
		/// Getter indices follow this row order: booster is 0, gold is 1 and money is 2. Inserting
		/// a row ahead of money without renumbering shifts what the money getter returns.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new Resource<global::UnityEngine.Sprite>("booster","Icons/booster"),
			new Resource<global::UnityEngine.Sprite>("gold","Icons/gold"),
			new Resource<global::UnityEngine.Sprite>("money","Icons/money"),
		});

		///<summary>Provides static typed access to resources located at /Icons/booster</summary>
		public static Resource<global::UnityEngine.Sprite> booster {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[0]; }
		}
		
		///<summary>Provides static typed access to resources located at /Icons/gold</summary>
		public static Resource<global::UnityEngine.Sprite> gold {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[1]; }
		}
		
		///<summary>Provides static typed access to resources located at /Icons/money</summary>
		public static Resource<global::UnityEngine.Sprite> money {
			get { return (Resource<global::UnityEngine.Sprite>)__ts_internal_resources[2]; }
		}
		
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            // Returns the shared read-only instance; mutating calls on it throw
            // NotSupportedException.
            return __ts_internal_resources;
        }

        /// <summary>
        /// Filled by the first GetContentsRecursive call and reused after that.
        /// </summary>
        private static IList<IResource> __ts_internal_recursiveLookupCache;

        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            // There are no nested classes, so the cached list holds the same three rows. The root
            // SRResources.GetContentsRecursive appends this list second to last.
            list.AddRange(GetContents());
            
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
			// Same three rows as UnloadAll, plus building the cache if needed.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		
		
		/// <summary>
		/// Private; Icons allows static access only.
		/// </summary>
		private Icons () {}

	}

}
