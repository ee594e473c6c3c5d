/*
 * Instantiates a set of Resources prefabs while this object is enabled and destroys them when it
 * is disabled. Each path in resourcePaths is loaded and instantiated at the scene root within one
 * frame, because the coroutine yields only after the loop. Paths that fail to load are reported
 * through CDebug.Casino.Alert.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.zalrenix.dalretro.util
{

    public class ToggleResources : MonoBehaviour
    {

        public List<string> resourcePaths;
        private List<GameObject> loadedObjs = new List<GameObject>();

        private void OnEnable()
        {
            StartCoroutine(loadResources());
        }

        private IEnumerator loadResources()
        {
            foreach (string resourcePath in resourcePaths)
            {
                GameObject gameObj = Resources.Load<GameObject>(resourcePath);
                if (gameObj != null)
                {
                    loadedObjs.Add(Instantiate(gameObj));
                }
                else
                {
                    CDebug.Casino.Alert("Loading Object through resource path fails.  " + resourcePath);
                }

            }
            yield return null;
        }


        private void OnDisable()
        {
            foreach (GameObject obj in loadedObjs)
            {
                // Objects already destroyed elsewhere compare equal to null in Unity, so they are
                // skipped.
                if (obj != null)
                {
                    Object.DestroyObject(obj);
                }
            }
            // Frees assets left unreferenced once the instances are gone.
            Resources.UnloadUnusedAssets();
        }

    }
}
