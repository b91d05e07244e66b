using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class logotime : MonoBehaviour {

    // Use this for initialization
    void Start () {       
        // Started by name, so renaming countdown breaks it without a compile error.
        StartCoroutine("countdown");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator countdown()
    {
        // The splash shows for six seconds, then scene index 1 loads.
        yield return new WaitForSeconds(6);
        SceneManager.LoadScene(1);
    }
}
