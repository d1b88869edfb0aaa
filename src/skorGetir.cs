/*
 * Shows the high score saved under the PlayerPrefs key yuksekSkor in SkorText, after the prefix
 * "Best Skor : ".
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class skorGetir : MonoBehaviour
{
	public Text SkorText;
	public string bestKullanici;
	public string toplamYazi;

	// Use this for initialization
	public virtual void Start ()
	{
		toplamYazi = "Best Skor : " + PlayerPrefs.GetInt("yuksekSkor").ToString();
		SkorText.text = toplamYazi;
	}
}
