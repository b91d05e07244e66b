/*
 * Menu handlers that hide the credits object at start, show it on request, load scene index 2, or
 * quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KeysTopress : MonoBehaviour {

    public GameObject cred;
	void Start () {
        // The credits stay hidden until Credit is called, and nothing here hides them again.
        cred.SetActive(false);
	}
	public void StartingButton ()
    {
        SceneManager.LoadScene(2);

    }
    public void Quit()
    {
        Application.Quit();
    }
    public void Credit()
    {
        cred.SetActive(true);
    }

}
