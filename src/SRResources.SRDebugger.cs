/*
 * Holds the typed handle for the debugger settings asset. It also gathers the debugger UI content
 * below it into one cached recursive list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class SRDebugger {

		/// <summary>
		/// global:: is required here. Inside this class the bare name SRDebugger means
		/// SRResources.SRDebugger itself, so SRDebugger.Settings would be the property below rather
		/// than the settings type.
		/// </summary>
		private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
			new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
			new Resource<global::SRDebugger.Settings>("Settings","SRDebugger/Settings"),
		});

		///<summary>Provides static typed access to resources located at /SRDebugger/Settings</summary>
		public static Resource<global::SRDebugger.Settings> Settings {
			get { return (Resource<global::SRDebugger.Settings>)__ts_internal_resources[0]; }
		}
		
		public static IList<global::TypeSafe.IResource> GetContents ()
		{
            // Returns only the one settings row; the UI prefabs appear in the recursive list
            // alone.
            return __ts_internal_resources;
        }

        private static IList<IResource> __ts_internal_recursiveLookupCache;

        public static IList<IResource> GetContentsRecursive()
        {
            if(__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            var list = new List<IResource>();
            list.AddRange(GetContents());
            // Appends the 18 UI entries after Settings, so Settings is entry 0 and the list has
            // 19.
            list.AddRange(SRResources.SRDebugger.UI.GetContentsRecursive());
            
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
			// Covers Settings plus all 18 UI prefabs, whereas UnloadAll covers Settings alone.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		
		
		/// <summary>
		/// Private; static access only.
		/// </summary>
		private SRDebugger () {}

	}

}
