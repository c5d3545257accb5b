using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class StartMenu : MonoBehaviour {

	public Canvas quitMenu;
	public Button startText;
	public Button exitText;
	public AudioClip startSound;
	private AudioSource SFXtrack;
	public AudioClip exitSound;

	// Use this for initialization
	void Start () {

		// get the canvas' component
		quitMenu = quitMenu.GetComponent<Canvas>();
		startText = startText.GetComponent <Button> ();
		exitText = exitText.GetComponent <Button> ();
		// default this value to false
		quitMenu.enabled = false;
		// Needs an AudioSource on this same object; every sound below plays through it.
		SFXtrack = transform.GetComponent<AudioSource>();
		SFXtrack.clip = startSound;
	}
	
public void ExitPress ()
	{
		// The start and exit buttons stop responding while the confirmation is shown.
		quitMenu.enabled = true;
		startText.enabled = false;
		exitText.enabled = false;
	}

public void NoPress ()
	{
		// StartLevel plays whatever clip is set, so this puts the start sound back.
		SFXtrack.clip = startSound;
		quitMenu.enabled = false;
		startText.enabled = true;
		exitText.enabled = true;
	}



// the next section of code will be for when 'start game' and 'exit game'
// has been selected.
	
	// when 'start game' is selected ...
	public void StartLevel()
	{
		SFXtrack.Play ();

		// load scene from build menu. Make sure your level (scene)
		//is added to the build menu so you can load it.
		Application.LoadLevelAsync(1);
	}

	public void ExitGame()
	{
		SFXtrack.clip = exitSound;
		SFXtrack.Play();
		// quit once the exit sound has played out
		Invoke ("Quit", exitSound.length);

	}

	void Quit () {
		Application.Quit ();
	}
}
