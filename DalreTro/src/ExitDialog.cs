/*
 * Quit confirmation. Enabling puts the background behind its siblings and this dialog above them.
 * Yes quits the application; No only deactivates the dialog, which also hides the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitDialog : MonoBehaviour {

    public GameObject background;

    void OnEnable()
    {
        background.gameObject.SetActive(true);
        background.transform.SetAsFirstSibling();
        transform.SetAsLastSibling();
    }

    void OnDisable()
    {
        background.gameObject.SetActive(false);
    }


    public void OnClickYes()
    {
        Application.Quit();
    }

    public void OnClickNo()
    {
        gameObject.SetActive(false);
    }


}
