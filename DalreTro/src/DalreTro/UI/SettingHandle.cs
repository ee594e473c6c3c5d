/*
 * Cycles the original colors of the child Images, one handle per delay, until game time reaches
 * animationTime. It then hides every child except the last and restores that one's color.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class SettingHandle : MonoBehaviour {

		[Range(0, 1)]
		public float delay = 0.1f;
		[Range(0, 60)]
		public float animationTime = 5;

		// Use this for initialization
		void Start () {
			Image[] handles = new Image[transform.childCount];

			for (int i = 0; i < transform.childCount; i++) {
				handles [i] = transform.GetChild (i).GetComponent<Image> ();
			}
			StartCoroutine (DoColorAnimation (handles));
		}

		//animating the color of image inside of setting button
		IEnumerator DoColorAnimation(Image[] handles) {
			Color[] colors = new Color[handles.Length];

			for (int i = 0; i < colors.Length; i++) {
				colors [i] = handles [i].color;
			}

			int counter = handles.Length - 1;

			while (Time.time < animationTime) {
				// Each pass shifts the pattern by one. With 3 handles the first pass shows colors
				// 2,0,1, the next 0,1,2, then 1,2,0.
				for (int i = 0; i < handles.Length; i++) {
					handles [i].color = colors [counter];
					counter = ++counter % handles.Length;
					yield return new WaitForSeconds (delay);
				}
				counter = ++counter % handles.Length;
			}

			for (int i = 0; i < handles.Length - 1; i++) {
				handles [i].gameObject.SetActive (false);
			}
			handles [handles.Length - 1].color = colors [handles.Length - 1];
		}
	}
}
