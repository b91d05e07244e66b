/*
 * UI button handlers that load scene index 2, load scene index 1, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class Buttons : MonoBehaviour {

        public void PressME()
    {
        SceneManager.LoadScene(2);
    }
    public void Die()
    {
        Application.Quit();
    }
    public void MainMenu()
    {
        SceneManager.LoadScene(1);
    }
}
