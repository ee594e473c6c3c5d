/*
 * Keeps the most recently awakened FbManager component in a static field. Instance returns null
 * until some FbManager's Awake has run, and a later Awake replaces the earlier reference.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.data;
using Facebook.Unity;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.fb {
	public class FbManager : MonoBehaviour {

		#region Singleton
		private static FbManager _instance = null;
		
		#region Constructor
		public  FbManager(){ }
		#endregion
		
		public static FbManager Instance {
			get{ 
				return _instance;
			}
		}
		
		#endregion Singleton
	
		#region Singleton Monobehavior Callbacks
		/// <summary>
		/// The assignment is unconditional, so no duplicate check happens.
		/// </summary>
		void Awake () {
			_instance = this;
		}
		#endregion Singleton Monobehavior Callbacks
	}
}
