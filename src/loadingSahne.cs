/*
 * Shows a banner through the object named reklam, then loads scene index 1 after 1.7 seconds.
 * Awake resets Time.timeScale to 1, because a near-zero value left by pauseMenu would stretch this
 * scaled wait.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadingSahne : MonoBehaviour
{
    public virtual void Awake()
    {
        Time.timeScale = 1;
    }

    public virtual void Start()
    {

        bekletReklamGoster();
        StartCoroutine(bekletCalistir());      
    }

    public virtual IEnumerator bekletCalistir()
    {
        // Suspend execution for beklenilecek sure
        yield return new WaitForSeconds(1.7f);


        Application.LoadLevel(1);
    }


    public virtual void bekletReklamGoster()
    {
        GameObject.Find("reklam").SendMessage("ShowBanner");
    }
}
