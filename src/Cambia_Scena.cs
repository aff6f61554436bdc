/*
 * Switches between the Menu, Converter and Operations scenes by name and reports the active
 * scene's name, through a static Instance assigned in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cambia_Scena : MonoBehaviour {

    //Singleton
    public static Cambia_Scena Instance = null;

    private void Awake() {
        Instance = this;
    }


    public void toMenu() {
        SceneManager.LoadScene("Menu");
    }

    public void toConverter() {
        SceneManager.LoadScene("Converter");
    }

    public void toOperations() {
        SceneManager.LoadScene("Operations");
    }
    public string getScene() {
        return SceneManager.GetActiveScene().name;
    }
}
