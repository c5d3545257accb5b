/*
 * Escape toggles an overlay object, and while it is shown a Y release quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitMenu : MonoBehaviour
{
    public GameObject escController;
    bool menuEnabled;

    private void Start()
    {
        escController.SetActive(false);
        menuEnabled = false;
    }

    void Update()
    {
        // The else-if chain keeps one Escape release from opening and then closing the overlay in
        // the same frame.
        if (Input.GetKeyUp(KeyCode.Escape) && (menuEnabled == false))
        {
            escController.SetActive(true);
            menuEnabled = true;
        }

        else if ((Input.GetKeyUp(KeyCode.Y)) && (menuEnabled == true))
        {
            Application.Quit();
        }

        else if (Input.GetKeyUp(KeyCode.Escape) && (menuEnabled == true))
        {
            escController.SetActive(false);
            menuEnabled = false;
        }
    }
}
