/*
 * Draws a loading texture in a quarter-screen box while a level is loading. Start records the
 * screen size and keeps the screen from sleeping. Update recentres the box and sets az from
 * Application.isLoadingLevel, and OnGUI checks az before it draws.
 */
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour
{
    private float ekranGenisligiX;
    private float ekranGenisligiY;
    public bool az = true;
    public Texture2D loadingTexture;
    public float loadingX;
    public float loadingY;
    public float bolumX;
    public float bolumY;

    public GameObject levelMenu;

    public virtual void OnGUI()
    {

        // ScaleToFit keeps the texture's aspect ratio inside the quarter-size box.
        if (az)
            GUI.DrawTexture(new Rect(loadingX, loadingY, ekranGenisligiX / 4, ekranGenisligiY / 4), loadingTexture, ScaleMode.ScaleToFit, true, 0);
    }



    public virtual void Start()
    {
        ekranGenisligiX = Screen.width; //Get the Screen's width
        ekranGenisligiY = Screen.height; //Get the Screen's height
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if(az)
            az = false;
    }

    public virtual void Update()
    {
        // Centres the quarter-screen box that OnGUI draws, e.g. (1920 - 480) / 2 = 720.
        loadingX = (ekranGenisligiX - ekranGenisligiX / 4) / 2;
        loadingY = (ekranGenisligiY - ekranGenisligiY / 4) / 2;

        if (Application.isLoadingLevel)
            az = true;
        else
            az = false;

    }
}
