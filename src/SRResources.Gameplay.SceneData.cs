using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TypeSafe;

public sealed partial class SRResources {

	public sealed partial class Gameplay {

		/// <summary>
		/// The nested class name SceneData matches the global SceneData asset type, so the entries
		/// write the type as global::SceneData. Without the prefix, the name would resolve to this
		/// class.
		/// </summary>
		public sealed class SceneData {

			/// <summary>
			/// 93 scene-data entries at indices 0 to 92. Every getter below depends on its slot, so
			/// new entries belong at the end.
			/// </summary>
			private static IList<global::TypeSafe.IResource> __ts_internal_resources = 
				new System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource> (new global::TypeSafe.IResource [] {
				new Resource<global::SceneData>("Z01_L01","Gameplay/SceneData/Z01_L01"),
				new Resource<global::SceneData>("AlexsArtTest22","Gameplay/SceneData/AlexsArtTest22"),
				new Resource<global::SceneData>("A_23","Gameplay/SceneData/A_23"),
				new Resource<global::SceneData>("A_25","Gameplay/SceneData/A_25"),
				new Resource<global::SceneData>("A_07","Gameplay/SceneData/A_07"),
				new Resource<global::SceneData>("A_02","Gameplay/SceneData/A_02"),
				new Resource<global::SceneData>("A_18","Gameplay/SceneData/A_18"),
				new Resource<global::SceneData>("A_15","Gameplay/SceneData/A_15"),
				new Resource<global::SceneData>("AlexsArtTest03","Gameplay/SceneData/AlexsArtTest03"),
				new Resource<global::SceneData>("AlexsArtTest23","Gameplay/SceneData/AlexsArtTest23"),
				new Resource<global::SceneData>("AlexsArtTest05","Gameplay/SceneData/AlexsArtTest05"),
				new Resource<global::SceneData>("AlexsArtTest21","Gameplay/SceneData/AlexsArtTest21"),
				new Resource<global::SceneData>("AlexsArtTest31","Gameplay/SceneData/AlexsArtTest31"),
				new Resource<global::SceneData>("AlexsArtTest30","Gameplay/SceneData/AlexsArtTest30"),
				new Resource<global::SceneData>("AlexsArtTest18","Gameplay/SceneData/AlexsArtTest18"),
				new Resource<global::SceneData>("A_14","Gameplay/SceneData/A_14"),
				new Resource<global::SceneData>("AlexsArtTest47","Gameplay/SceneData/AlexsArtTest47"),
				new Resource<global::SceneData>("AlexsArtTest","Gameplay/SceneData/AlexsArtTest"),
				new Resource<global::SceneData>("AlexsArtTest37","Gameplay/SceneData/AlexsArtTest37"),
				new Resource<global::SceneData>("AlexsArtTest55","Gameplay/SceneData/AlexsArtTest55"),
				new Resource<global::SceneData>("AlexsArtTest57","Gameplay/SceneData/AlexsArtTest57"),
				new Resource<global::SceneData>("AlexsArtTest33","Gameplay/SceneData/AlexsArtTest33"),
				new Resource<global::SceneData>("AlexsArtTest62","Gameplay/SceneData/AlexsArtTest62"),
				new Resource<global::SceneData>("A_17","Gameplay/SceneData/A_17"),
				new Resource<global::SceneData>("SamsCodeTest2","Gameplay/SceneData/SamsCodeTest2"),
				new Resource<global::SceneData>("A_03","Gameplay/SceneData/A_03"),
				new Resource<global::SceneData>("A_24","Gameplay/SceneData/A_24"),
				new Resource<global::SceneData>("AlexsArtTest61","Gameplay/SceneData/AlexsArtTest61"),
				new Resource<global::SceneData>("A_27","Gameplay/SceneData/A_27"),
				new Resource<global::SceneData>("A_04","Gameplay/SceneData/A_04"),
				new Resource<global::SceneData>("A_11","Gameplay/SceneData/A_11"),
				new Resource<global::SceneData>("AlexsArtTest58","Gameplay/SceneData/AlexsArtTest58"),
				new Resource<global::SceneData>("AlexsArtTest15","Gameplay/SceneData/AlexsArtTest15"),
				new Resource<global::SceneData>("AlexsArtTest39","Gameplay/SceneData/AlexsArtTest39"),
				new Resource<global::SceneData>("AlexsArtTest38","Gameplay/SceneData/AlexsArtTest38"),
				new Resource<global::SceneData>("AlexsArtTest56","Gameplay/SceneData/AlexsArtTest56"),
				new Resource<global::SceneData>("AlexsArtTest46","Gameplay/SceneData/AlexsArtTest46"),
				new Resource<global::SceneData>("AlexsArtTest60","Gameplay/SceneData/AlexsArtTest60"),
				new Resource<global::SceneData>("AlexsArtTest24","Gameplay/SceneData/AlexsArtTest24"),
				new Resource<global::SceneData>("Z01_L02","Gameplay/SceneData/Z01_L02"),
				new Resource<global::SceneData>("AlexsArtTest26","Gameplay/SceneData/AlexsArtTest26"),
				new Resource<global::SceneData>("AlexsArtTest09","Gameplay/SceneData/AlexsArtTest09"),
				new Resource<global::SceneData>("AlexsArtTest16","Gameplay/SceneData/AlexsArtTest16"),
				new Resource<global::SceneData>("A_12","Gameplay/SceneData/A_12"),
				new Resource<global::SceneData>("A_26","Gameplay/SceneData/A_26"),
				new Resource<global::SceneData>("AlexsArtTest08","Gameplay/SceneData/AlexsArtTest08"),
				new Resource<global::SceneData>("AlexsArtTest40","Gameplay/SceneData/AlexsArtTest40"),
				new Resource<global::SceneData>("A_10","Gameplay/SceneData/A_10"),
				new Resource<global::SceneData>("AlexsArtTest04","Gameplay/SceneData/AlexsArtTest04"),
				new Resource<global::SceneData>("AlexsArtTest02","Gameplay/SceneData/AlexsArtTest02"),
				new Resource<global::SceneData>("AlexsArtTest06","Gameplay/SceneData/AlexsArtTest06"),
				new Resource<global::SceneData>("A_06","Gameplay/SceneData/A_06"),
				new Resource<global::SceneData>("A_13","Gameplay/SceneData/A_13"),
				new Resource<global::SceneData>("AlexsArtTest36","Gameplay/SceneData/AlexsArtTest36"),
				new Resource<global::SceneData>("AlexsArtTest11","Gameplay/SceneData/AlexsArtTest11"),
				new Resource<global::SceneData>("A_20","Gameplay/SceneData/A_20"),
				new Resource<global::SceneData>("AlexsArtTest54","Gameplay/SceneData/AlexsArtTest54"),
				new Resource<global::SceneData>("A_22","Gameplay/SceneData/A_22"),
				new Resource<global::SceneData>("AlexsArtTest44","Gameplay/SceneData/AlexsArtTest44"),
				new Resource<global::SceneData>("AlexsArtTest49","Gameplay/SceneData/AlexsArtTest49"),
				new Resource<global::SceneData>("AlexsArtTest12","Gameplay/SceneData/AlexsArtTest12"),
				new Resource<global::SceneData>("AlexsArtTest35","Gameplay/SceneData/AlexsArtTest35"),
				new Resource<global::SceneData>("AlexsArtTest53","Gameplay/SceneData/AlexsArtTest53"),
				new Resource<global::SceneData>("AlexsArtTest52","Gameplay/SceneData/AlexsArtTest52"),
				new Resource<global::SceneData>("AlexsArtTest34","Gameplay/SceneData/AlexsArtTest34"),
				new Resource<global::SceneData>("AlexsArtTest48","Gameplay/SceneData/AlexsArtTest48"),
				new Resource<global::SceneData>("AlexsArtTest32","Gameplay/SceneData/AlexsArtTest32"),
				new Resource<global::SceneData>("A_09","Gameplay/SceneData/A_09"),
				new Resource<global::SceneData>("AlexsArtTest59","Gameplay/SceneData/AlexsArtTest59"),
				new Resource<global::SceneData>("A_19","Gameplay/SceneData/A_19"),
				new Resource<global::SceneData>("AlexsArtTest27","Gameplay/SceneData/AlexsArtTest27"),
				new Resource<global::SceneData>("A_16","Gameplay/SceneData/A_16"),
				new Resource<global::SceneData>("A_08","Gameplay/SceneData/A_08"),
				new Resource<global::SceneData>("AlexsArtTest50","Gameplay/SceneData/AlexsArtTest50"),
				new Resource<global::SceneData>("AlexsArtTest29","Gameplay/SceneData/AlexsArtTest29"),
				new Resource<global::SceneData>("AlexsArtTest20","Gameplay/SceneData/AlexsArtTest20"),
				new Resource<global::SceneData>("A_05","Gameplay/SceneData/A_05"),
				new Resource<global::SceneData>("SamsCodeTest","Gameplay/SceneData/SamsCodeTest"),
				new Resource<global::SceneData>("AlexsArtTest07","Gameplay/SceneData/AlexsArtTest07"),
				new Resource<global::SceneData>("AlexsArtTest41","Gameplay/SceneData/AlexsArtTest41"),
				new Resource<global::SceneData>("A_01","Gameplay/SceneData/A_01"),
				new Resource<global::SceneData>("A_21","Gameplay/SceneData/A_21"),
				new Resource<global::SceneData>("AlexsArtTest45","Gameplay/SceneData/AlexsArtTest45"),
				new Resource<global::SceneData>("AlexsArtTest14","Gameplay/SceneData/AlexsArtTest14"),
				new Resource<global::SceneData>("AlexsArtTest10","Gameplay/SceneData/AlexsArtTest10"),
				new Resource<global::SceneData>("AlexsArtTest13","Gameplay/SceneData/AlexsArtTest13"),
				new Resource<global::SceneData>("AlexsArtTest17","Gameplay/SceneData/AlexsArtTest17"),
				new Resource<global::SceneData>("AlexsArtTest19","Gameplay/SceneData/AlexsArtTest19"),
				new Resource<global::SceneData>("AlexsArtTest42","Gameplay/SceneData/AlexsArtTest42"),
				new Resource<global::SceneData>("AlexsArtTest43","Gameplay/SceneData/AlexsArtTest43"),
				new Resource<global::SceneData>("AlexsArtTest25","Gameplay/SceneData/AlexsArtTest25"),
				new Resource<global::SceneData>("AlexsArtTest28","Gameplay/SceneData/AlexsArtTest28"),
				new Resource<global::SceneData>("AlexsArtTest51","Gameplay/SceneData/AlexsArtTest51"),
			});

			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/Z01_L01</summary>
			public static Resource<global::SceneData> Z01_L01 {
				// Index 0 is Z01_L01; its sibling Z01_L02 is at 39.
				get { return (Resource<global::SceneData>)__ts_internal_resources[0]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest22</summary>
			public static Resource<global::SceneData> BensArtTest22 {
				// What this returns is decided by index 1, so check the array entry at 1, not the
				// property name, to see which asset it is.
				get { return (Resource<global::SceneData>)__ts_internal_resources[1]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_23</summary>
			public static Resource<global::SceneData> A_23 {
				// Index 2 has to stay A_23 for this getter to keep returning it.
				get { return (Resource<global::SceneData>)__ts_internal_resources[2]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_25</summary>
			public static Resource<global::SceneData> A_25 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[3]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_07</summary>
			public static Resource<global::SceneData> A_07 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[4]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_02</summary>
			public static Resource<global::SceneData> A_02 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[5]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_18</summary>
			public static Resource<global::SceneData> A_18 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[6]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_15</summary>
			public static Resource<global::SceneData> A_15 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[7]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest03</summary>
			public static Resource<global::SceneData> BensArtTest03 {
				// Index 8. The getter is tied to this array slot, not to the path text in the
				// summary above.
				get { return (Resource<global::SceneData>)__ts_internal_resources[8]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest23</summary>
			public static Resource<global::SceneData> BensArtTest23 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[9]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest05</summary>
			public static Resource<global::SceneData> BensArtTest05 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[10]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest21</summary>
			public static Resource<global::SceneData> BensArtTest21 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[11]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest31</summary>
			public static Resource<global::SceneData> BensArtTest31 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[12]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest30</summary>
			public static Resource<global::SceneData> BensArtTest30 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[13]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest18</summary>
			public static Resource<global::SceneData> BensArtTest18 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[14]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_14</summary>
			public static Resource<global::SceneData> A_14 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[15]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest47</summary>
			public static Resource<global::SceneData> BensArtTest47 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[16]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest</summary>
			public static Resource<global::SceneData> BensArtTest {
				// Index 17 holds the entry whose path has no numeric suffix.
				get { return (Resource<global::SceneData>)__ts_internal_resources[17]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest37</summary>
			public static Resource<global::SceneData> BensArtTest37 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[18]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest55</summary>
			public static Resource<global::SceneData>  BensArtTest55 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[19]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest57</summary>
			public static Resource<global::SceneData>  BensArtTest57 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[20]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest33</summary>
			public static Resource<global::SceneData>  BensArtTest33 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[21]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest62</summary>
			public static Resource<global::SceneData>BensArtTest62 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[22]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_17</summary>
			public static Resource<global::SceneData> A_17 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[23]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/SamsCodeTest2</summary>
			public static Resource<global::SceneData> PetesCodeTest2 {
				// Index 24. What this returns is decided by the array entry at that slot.
				get { return (Resource<global::SceneData>)__ts_internal_resources[24]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_03</summary>
			public static Resource<global::SceneData> A_03 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[25]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_24</summary>
			public static Resource<global::SceneData> A_24 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[26]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest61</summary>
			public static Resource<global::SceneData>  BensArtTest61 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[27]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_27</summary>
			public static Resource<global::SceneData> A_27 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[28]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_04</summary>
			public static Resource<global::SceneData> A_04 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[29]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_11</summary>
			public static Resource<global::SceneData> A_11 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[30]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest58</summary>
			public static Resource<global::SceneData>BensArtTest58 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[31]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest15</summary>
			public static Resource<global::SceneData>  BensArtTest15 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[32]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest39</summary>
			public static Resource<global::SceneData>  BensArtTest39 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[33]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest38</summary>
			public static Resource<global::SceneData>  BensArtTest38 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[34]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest56</summary>
			public static Resource<global::SceneData> BensArtTest56 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[35]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest46</summary>
			public static Resource<global::SceneData>  BensArtTest46 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[36]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest60</summary>
			public static Resource<global::SceneData>  BensArtTest60 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[37]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest24</summary>
			public static Resource<global::SceneData> BensArtTest24 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[38]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/Z01_L02</summary>
			public static Resource<global::SceneData> Z01_L02 {
				// Index 39 is the second Z01 entry.
				get { return (Resource<global::SceneData>)__ts_internal_resources[39]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest26</summary>
			public static Resource<global::SceneData> BensArtTest26 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[40]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest09</summary>
			public static Resource<global::SceneData> BensArtTest09 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[41]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest16</summary>
			public static Resource<global::SceneData> BensArtTest16 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[42]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_12</summary>
			public static Resource<global::SceneData> A_12 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[43]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_26</summary>
			public static Resource<global::SceneData> A_26 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[44]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest08</summary>
			public static Resource<global::SceneData> BensArtTest08 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[45]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest40</summary>
			public static Resource<global::SceneData>  BensArtTest40 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[46]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_10</summary>
			public static Resource<global::SceneData> A_10 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[47]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest04</summary>
			public static Resource<global::SceneData> BensArtTest04 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[48]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest02</summary>
			public static Resource<global::SceneData> BensArtTest02 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[49]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest06</summary>
			public static Resource<global::SceneData> BensArtTest06 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[50]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_06</summary>
			public static Resource<global::SceneData> A_06 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[51]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_13</summary>
			public static Resource<global::SceneData> A_13 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[52]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest36</summary>
			public static Resource<global::SceneData> BensArtTest36 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[53]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest11</summary>
			public static Resource<global::SceneData> BensArtTest11 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[54]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_20</summary>
			public static Resource<global::SceneData> A_20 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[55]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest54</summary>
			public static Resource<global::SceneData> BensArtTest54 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[56]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_22</summary>
			public static Resource<global::SceneData> A_22 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[57]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest44</summary>
			public static Resource<global::SceneData>  BensArtTest44 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[58]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest49</summary>
			public static Resource<global::SceneData>  BensArtTest49 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[59]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest12</summary>
			public static Resource<global::SceneData>  BensArtTest12 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[60]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest35</summary>
			public static Resource<global::SceneData>  BensArtTest35 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[61]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest53</summary>
			public static Resource<global::SceneData>  BensArtTest53 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[62]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest52</summary>
			public static Resource<global::SceneData>  BensArtTest52 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[63]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest34</summary>
			public static Resource<global::SceneData>  BensArtTest34 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[64]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest48</summary>
			public static Resource<global::SceneData>  BensArtTest48 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[65]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest32</summary>
			public static Resource<global::SceneData>  BensArtTest32 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[66]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_09</summary>
			public static Resource<global::SceneData> A_09 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[67]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest59</summary>
			public static Resource<global::SceneData> BensArtTest59 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[68]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_19</summary>
			public static Resource<global::SceneData> A_19 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[69]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest27</summary>
			public static Resource<global::SceneData> BensArtTest27 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[70]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_16</summary>
			public static Resource<global::SceneData> A_16 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[71]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_08</summary>
			public static Resource<global::SceneData> A_08 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[72]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest50</summary>
			public static Resource<global::SceneData>  BensArtTest50 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[73]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest29</summary>
			public static Resource<global::SceneData> BensArtTest29 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[74]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest20</summary>
			public static Resource<global::SceneData> BensArtTest20 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[75]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_05</summary>
			public static Resource<global::SceneData> A_05 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[76]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/SamsCodeTest</summary>
			public static Resource<global::SceneData> PetesCodeTest {
				// Index 77. What this returns is decided by the array entry at that slot.
				get { return (Resource<global::SceneData>)__ts_internal_resources[77]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest07</summary>
			public static Resource<global::SceneData> BensArtTest07 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[78]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest41</summary>
			public static Resource<global::SceneData>BensArtTest41 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[79]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_01</summary>
			public static Resource<global::SceneData> A_01 {
				// A_01 sits near the end, at index 80, because the array is not ordered by name.
				get { return (Resource<global::SceneData>)__ts_internal_resources[80]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/A_21</summary>
			public static Resource<global::SceneData> A_21 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[81]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest45</summary>
			public static Resource<global::SceneData>BensArtTest45 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[82]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest14</summary>
			public static Resource<global::SceneData>BensArtTest14 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[83]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest10</summary>
			public static Resource<global::SceneData>BensArtTest10 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[84]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest13</summary>
			public static Resource<global::SceneData>BensArtTest13 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[85]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest17</summary>
			public static Resource<global::SceneData>  BensArtTest17 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[86]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest19</summary>
			public static Resource<global::SceneData> BensArtTest19 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[87]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest42</summary>
			public static Resource<global::SceneData>BensArtTest42 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[88]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest43</summary>
			public static Resource<global::SceneData> BensArtTest43 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[89]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest25</summary>
			public static Resource<global::SceneData> BensArtTest25 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[90]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest28</summary>
			public static Resource<global::SceneData> BensArtTest28 {
				get { return (Resource<global::SceneData>)__ts_internal_resources[91]; }
			}
			
			///<summary>Provides static typed access to resources located at /Gameplay/SceneData/AlexsArtTest51</summary>
			public static Resource<global::SceneData>BensArtTest51 {
				// Last slot, 92. The array must keep at least 93 entries or this getter throws
				// ArgumentOutOfRangeException.
				get { return (Resource<global::SceneData>)__ts_internal_resources[92]; }
			}
			
			/// <summary>
			/// Shared read-only list of all 93 entries.
			/// </summary>
			public static IList<global::TypeSafe.IResource> GetContents ()
			{
                return __ts_internal_resources;
            }

            private static IList<IResource> __ts_internal_recursiveLookupCache;

            /// <summary>
            /// No subfolders, so the cached recursive list holds the same 93 entries.
            /// </summary>
            public static IList<IResource> GetContentsRecursive()
            {
                if(__ts_internal_recursiveLookupCache != null)
                    return __ts_internal_recursiveLookupCache;
                
                var list = new List<IResource>();
                list.AddRange(GetContents());
                
                // The cache is shared and mutable; do not modify it.
                __ts_internal_recursiveLookupCache = list;
                return __ts_internal_recursiveLookupCache;
			}

			/// <summary>
			/// Every entry is a SceneData resource, so other types return an empty list.
			/// </summary>
			public static List<Resource<TResource>> GetContents<TResource> () where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource> (GetContents ());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource> () where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource> (GetContentsRecursive ());
			}
			
			/// <summary>
			/// Unloads all 93 scene-data assets in one call.
			/// </summary>
			public static void UnloadAll () 
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}
			
			public static void UnloadAllRecursive () 
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			
			
			/// <summary>
			/// Static-only holder; it is never instantiated.
			/// </summary>
			private SceneData () {}

		}

	}

}
