/*
 * Declares an empty MonoBehaviour, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FetchHudImages : MonoBehaviour {
}
