/*
 * Exposes six Material assets from the Materials folder as typed static handles, each reading a
 * fixed slot of one read-only table. GetContentsRecursive copies that table once into a cached
 * list used by the typed query and UnloadAllRecursive. The root SRResources.GetContentsRecursive
 * folds that list in after Prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed class Materials {

		/// <summary>
		/// Row order sets the getter indices and does not keep related names together:
		/// RedInteractiveActive is row 0 but RedInteractive is row 3, and BlueInteractive is row 2
		/// while BlueInteractiveActive is row 4. All rows are Resource&lt;Material&gt;, so a
		/// misnumbered getter silently returns another material.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new Resource<global::UnityEngine.Material>("RedInteractiveActive","Materials/RedInteractiveActive"),
			new Resource<global::UnityEngine.Material>("Decal","Materials/Decal"),
			new Resource<global::UnityEngine.Material>("BlueInteractive","Materials/BlueInteractive"),
			new Resource<global::UnityEngine.Material>("RedInteractive","Materials/RedInteractive"),
			new Resource<global::UnityEngine.Material>("BlueInteractiveActive","Materials/BlueInteractiveActive"),
			new Resource<global::UnityEngine.Material>("AntiGravityMaterial","Materials/AntiGravityMaterial"),
		});

		///<summary>Provides static typed access to resources located at /Materials/RedInteractiveActive</summary>
		public static Resource<global::UnityEngine.Material> RedInteractiveActive {
			get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[0]; }
		}
		
		///<summary>Provides static typed access to resources located at /Materials/Decal</summary>
		public static Resource<global::UnityEngine.Material> Decal {
			// This Decal is the Material at Materials/Decal. Prefabs.Decal is a separate
			// PrefabResource at Prefabs/Decal, so the shared name does not make them the same
			// asset.
			get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[1]; }
		}
		
		///<summary>Provides static typed access to resources located at /Materials/BlueInteractive</summary>
		public static Resource<global::UnityEngine.Material> BlueInteractive {
			get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[2]; }
		}
		
		///<summary>Provides static typed access to resources located at /Materials/RedInteractive</summary>
		public static Resource<global::UnityEngine.Material> RedInteractive {
			get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[3]; }
		}
		
		///<summary>Provides static typed access to resources located at /Materials/BlueInteractiveActive</summary>
		public static Resource<global::UnityEngine.Material> BlueInteractiveActive {
			get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[4]; }
		}
		
		///<summary>Provides static typed access to resources located at /Materials/AntiGravityMaterial</summary>
		public static Resource<global::UnityEngine.Material> AntiGravityMaterial {
			get { return (Resource<global::UnityEngine.Material>)__ts_internal_resources[5]; }
		}
		
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            // The same read-only instance comes back on every call; Add or Remove through it
            // throws NotSupportedException.
            return __ts_internal_resources;
        }

        /// <summary>
        /// Null until GetContentsRecursive first runs, then holds the list that call built.
        /// </summary>
        private static IList<IResource> __ts_internal_recursiveLookupCache;

        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            // Only this table's six rows go in, since Materials has no nested classes.
            list.AddRange(GetContents());
            
            __ts_internal_recursiveLookupCache = list;
            return __ts_internal_recursiveLookupCache;
		}

		public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
		{
			// Row selection by TResource is left to TypeSafeUtil.GetResourcesOfType.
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
			// Same six rows as UnloadAll, with the cache filled first if it is still empty.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		
		
		
		
		/// <summary>
		/// The private constructor keeps Materials purely static.
		/// </summary>
		private Materials () {}

	}

}
