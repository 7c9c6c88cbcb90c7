/*
 * Exposes four Texture2D assets from References/Textures as typed static handles, each reading one
 * fixed slot of a read-only table. A cached recursive list built from that table is used by the
 * typed query and UnloadAllRecursive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class References {

		public sealed class Textures {

			/// <summary>
			/// Getters read rows by position: L_ES is 0, L_AR 1, L_FR 2 and L_EN 3. All are
			/// Resource&lt;Texture2D&gt;, so a reorder without renumbering returns another texture
			/// with no cast error.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
				new Resource<global::UnityEngine.Texture2D>("L_ES","References/Textures/L_ES"),
				new Resource<global::UnityEngine.Texture2D>("L_AR","References/Textures/L_AR"),
				new Resource<global::UnityEngine.Texture2D>("L_FR","References/Textures/L_FR"),
				new Resource<global::UnityEngine.Texture2D>("L_EN","References/Textures/L_EN"),
			});

			///<summary>Provides static typed access to resources located at /References/Textures/L_ES</summary>
			public static Resource<global::UnityEngine.Texture2D> L_ES {
				get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[0]; }
			}
			
			///<summary>Provides static typed access to resources located at /References/Textures/L_AR</summary>
			public static Resource<global::UnityEngine.Texture2D> L_AR {
				// L_AR has no sprite of the same name in References.Sprites, which lists only
				// L_EN, L_FR and L_ES.
				get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[1]; }
			}
			
			///<summary>Provides static typed access to resources located at /References/Textures/L_FR</summary>
			public static Resource<global::UnityEngine.Texture2D> L_FR {
				get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[2]; }
			}
			
			///<summary>Provides static typed access to resources located at /References/Textures/L_EN</summary>
			public static Resource<global::UnityEngine.Texture2D> L_EN {
				get { return (Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[3]; }
			}
			
			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                // Returns the shared ReadOnlyCollection; mutating calls throw
                // NotSupportedException.
                return __ts_internal_resources;
            }

            /// <summary>
            /// Filled by the first GetContentsRecursive call and returned unchanged after that.
            /// </summary>
            private static IList<IResource> __ts_internal_recursiveLookupCache;

            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                // There are no nested classes, so four entries. References.GetContentsRecursive
                // adds them after the three sprites, at positions 3–6.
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
				// Covers the same four textures as UnloadAll; only the cache side effect differs.
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// Private; Textures is static-only.
			/// </summary>
			private Textures () {}

		}

	}

}
