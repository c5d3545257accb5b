/*
 * Once the level has run for the delay, each T key release plays a sound, moves the player
 * controller to a stored random point, then picks the next one. A UI text is shown from then on
 * and fades on the first T release.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomTeleporter : MonoBehaviour
{
    public GameObject Player;
    public AudioClip teleportSFX;
    AudioSource sfxTrack;
    public float fadeOutTime = 0.5f;
    public float teleportDelaySeconds = 10.0f;
    public vp_FPController Controller;
    public vp_FPCamera Camera;
    Vector3 coordinates;
    public GameObject teleportUI;
    bool teleported;


    void Start()
    {
        // Points have x and z each in -215 to 215, with y at 0.
        coordinates = new Vector3(Random.Range(-215.00f, 215.00f), 0,
                Random.Range(-215.00f, 215.00f));
        sfxTrack = gameObject.GetComponent<AudioSource>();
        sfxTrack.clip = teleportSFX;
        teleportUI.SetActive(false);
        teleported = false;
    }

    void Update()
    {
       if (Time.timeSinceLevelLoad >= teleportDelaySeconds)
       {
            TeleportUI();
            Teleport();
        }
    }

    public void Teleport()
    {
        if (Input.GetKeyUp(KeyCode.T))
        {
            sfxTrack.Play();
            Controller.SetPosition(coordinates);
            coordinates = new Vector3(Random.Range(-215.00f, 215.00f), 0,
                Random.Range(-215.00f, 215.00f));

        }
    }

    public void TeleportUI()
    {
        teleportUI.SetActive(true);

        if (Input.GetKeyUp(KeyCode.T) && !teleported)
        {
            Text teleportText = teleportUI.GetComponent<Text>();
            // The teleported flag lets this fade start only on the first T release.
            teleportText.CrossFadeAlpha(0.0f, fadeOutTime, false);
            teleported = true;
        }
    }
}
