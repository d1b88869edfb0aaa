/*
 * Marks level 1 as unlocked, then hides the lock image for each level from 2 to levelSayisi - 1
 * whose saved value is above 5.
 */
using UnityEngine;

[System.Serializable]
public class levelKilitKontrolEt : MonoBehaviour
{
    public int levelSayisi;


    public virtual void Start()
    {
        PlayerPrefs.SetInt("level1",100);
        for (int i = 2; i < levelSayisi; i++)
        {

            if (PlayerPrefs.GetInt("level" + i) > 5)
            {
                GameObject.Find("kilitImg" + i).SetActive(false);
            }
        }
	}
}
