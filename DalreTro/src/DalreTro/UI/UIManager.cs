/*
 * The central router for screens and dialogs. Awake records this instance as Instance and gathers
 * every descendant UIComponent with a non-empty Id into uiMap. updateUI, showUI and hideUI look
 * components up by each UIInfo's Id and log a warning for unknown ids. A two-slot map tracks the
 * focused window and the one before it. Components report back through invokeEventListener to the
 * serialized eventListener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DalreTro.UI
{

	[RequireComponent (typeof(UIZone))]
	public class UIManager : MonoBehaviour, UIRoot
	{

		public UIEventListener eventListener;

		private System.Collections.Generic.IDictionary<string, UIComponent> uiMap = 
		new System.Collections.Generic.Dictionary<string, UIComponent>();

		private System.Collections.Generic.IDictionary<int, string> windowFocusMap = 
		new System.Collections.Generic.Dictionary<int, string>();

		public static UIManager Instance;

		private UIZone uiZone;

		void Awake ()
		{
            Instance = this;
            uiZone = GetComponent<UIZone>();
			
			// Slot 1 holds the focused window and slot 2 the previous one; both start as the
			// launch screen manager id.
			windowFocusMap [1] = "LAUNCH_SCREEN_MANAGER";
			windowFocusMap [2] = "LAUNCH_SCREEN_MANAGER";
			registerUIComponent (transform);
		}

		/// <summary>
		/// Recurses depth-first. If two components share an Id, the one found later replaces the
		/// earlier.
		/// </summary>
		void registerUIComponent(Transform parent){
		
			foreach (Transform child in parent) {
				UIComponent component = child.GetComponent<UIComponent> ();
				if (component != null && !string.IsNullOrEmpty (component.Id)) {
					uiMap [component.Id] = component;
				}

				if (child.childCount > 0) {
				
					registerUIComponent (child);
				
				}
			}
		
		}


        public void invokeEventListener (UIEvent uiEvent)
        {
            eventListener.Invoke (uiEvent);
        }

        public void updateUI (params UIInfo[] uiInfo)
		{



			foreach (UIInfo info in uiInfo) {
				if (uiMap.ContainsKey (info.Id)) {
			
					uiMap [info.Id].updateUI (info);
				} else {

					Debug.LogWarning ("Unkown ui component ID : " + info.Id);
				
				}
			}
		}

		public void showUI (params UIInfo[] uiInfo)
		{

			foreach (UIInfo info in uiInfo) {
				if (uiMap.ContainsKey (info.Id)) {

					UIComponent uiComponent = uiMap [info.Id];
					uiComponent.showUI (info);

					// Shifts the focus history, then tells the previous window it lost focus and
					// the new one it gained focus. Both ids must be keys in uiMap, or the indexer
					// throws KeyNotFoundException.
					windowFocusMap [2] = windowFocusMap [1];
					windowFocusMap [1] = info.Id;
					uiMap [windowFocusMap [2]].onWindowFocusGain (false);
					uiMap [windowFocusMap [1]].onWindowFocusGain (true);

				} else {

					Debug.LogWarning ("Unkown ui component ID : " + info.Id);

				}
			}
		}

		public void closeAllUI (params UIInfo[] uiInfo)
		{
			// Hides every registered component with null info. It ignores its arguments and leaves
			// the focus slots unchanged.
			foreach (string id in uiMap.Keys) {
				UIComponent uiComponent = uiMap [id];
				uiComponent.hideUI (null);
			}
		}

		public void registerUIComponent (string id, UIComponent component)
		{
			uiMap [id] = component;
		}


		/// <summary>
		/// Waits the given number of seconds, then shows the component only if its id is still
		/// registered.
		/// </summary>
		private IEnumerator showDelayed (DialogComponent uiComponent, UIInfo info, float time)
		{
			yield return new WaitForSeconds (time);


			if (uiMap.ContainsKey (info.Id)) {
				uiComponent.showUI (info);			
			}
		}

		public void addDialog (string id, DialogComponent dialog)
		{

		}

		public void hideUI (params UIInfo[] uiInfo)
		{
			foreach (UIInfo info in uiInfo) {
				if (uiMap.ContainsKey (info.Id)) {
					UIComponent uiComponent = uiMap [info.Id];
					uiComponent.hideUI (info);

                        // Restores the previous window to focus and records main_screen as its
                        // predecessor. Only the edit avatar screen manager is told it regained
                        // focus.
                        windowFocusMap[1] = windowFocusMap[2];
                        windowFocusMap[2] = "main_screen"; 
                        if (windowFocusMap[1] == "edit avatar screen manager")
                            uiMap[windowFocusMap[1]].onWindowFocusGain(true);

				} else {
					Debug.LogWarning ("Unkown ui component ID : " + info.Id);

				}
			}
		}

		public void removeDialog (string id)
		{
          

		}

		public void toggleUI (UIInfo hideInfo, UIInfo showInfo)
		{
			// Hiding first means the focus slots end with the shown window current and the
			// restored window as the previous one.
			hideUI (hideInfo);
			showUI (showInfo);

		}

		private int getActiveDialogCount ()
		{
						
			int count = 0;
			foreach (UIComponent uiComponent in uiMap.Values) {

				// Returns as soon as one visible dialog is found, so the result is only ever 1 or
				// 0.
				if (uiComponent as DialogComponent != null && ((DialogComponent)uiComponent).IsVisible) {
				
					return ++count;
				
				}
				
			}

			return count;

		}
	}
}
