/*
 * Ends the run as failed when this object collides with one tagged kutu. It sets pauseMenu's end
 * flags and pauses the game, and pauseMenu.OnGUI then handles the game-over panel.
 */
using UnityEngine;

[System.Serializable]
public class terrainCarpisma : MonoBehaviour
{
	private pauseMenu pauseScript;
	private CarControl carControl;
	public virtual void Start ()
	{
		// pauseMenu is looked up on the object named "GlobalControl", as sayac does.
		pauseScript = (pauseMenu)GameObject.Find("GlobalControl").GetComponent(typeof(pauseMenu));
		// carControl is fetched here but not used in this class.
		carControl = (CarControl)GetComponent(typeof(CarControl));
	}

    public virtual void Update()
    {
	
	}

    public virtual void OnCollisionEnter(Collision otherObject)
    {
        if (otherObject.gameObject.tag == "kutu")
        {
            print("dustuuuuuu");
            pauseScript.oyunBittiMi = true;
            pauseScript.bolumTamamlandiMi = false;
            pauseScript.paused = true;

            pauseScript.pauseGame();
        }
    }
}
