/*
 * Draws a two-texture progress bar while Application.isLoadingLevel is true. Update refreshes the
 * loading flag every frame and derives progress from elapsed time. OnGUI draws the empty bar, then
 * lays the full bar over it, cut to that fraction of the width.
 */
using UnityEngine;

[System.Serializable]
public class loading1 : MonoBehaviour
{
	private float ekranGenisligiX; //Screen's width in pixels
	private float ekranGenisligiY; //Screen's height in pixels
	public bool loading = true; //Whether or not the screen is loading

    public float loadingX;
    public float loadingY;
    public float bolumX;
    public float bolumY;

    public float progress;
    public Vector2 pos = new Vector2(20, 40);
    public Vector2 size = new Vector2(60, 20);
    public Texture2D progressBarEmpty;
    public Texture2D progressBarFull;

    public virtual void Start()
	{
        ekranGenisligiX = Screen.width; //Get the Screen's width
        ekranGenisligiY = Screen.height; //Get the Screen's height
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if(loading)
        loading = false;
	}



    public virtual void OnGUI()
	{
		if(loading == true)
		{
            GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);
            // Clamp01 keeps the filled width between 0 and size.x. At 4 s, progress is 0.4, so the
            // default 60-pixel bar fills 24 pixels; it is full from 10 s on.
            GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull);

        }
    }

    public virtual void Update()
    {
        // loadingX and loadingY are computed here but not read in this class.
        loadingX = (ekranGenisligiX - 200) / bolumX;
        loadingY = ekranGenisligiY / bolumY;
        if (Application.isLoadingLevel)
            loading = true;
        else
            loading = false;

        // Time.time counts from the start of the application, not from the start of the load.
        progress = Time.time * 0.1F;
    }
}
