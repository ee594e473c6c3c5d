/*
 * Fetches this GameObject's Animator once, when Unity first starts the component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class CydanexAnimation : MonoBehaviour
    {
        Animator anim;

        void Start()
        {
            anim = GetComponent<Animator>();
        }

    }
}
