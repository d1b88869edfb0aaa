/*
 * Runs the level timer and the 3-2-1 start countdown. Update computes bc, the time left, as
 * Baslangic minus the time since the level loaded. goSonuc works out to 3 minus that elapsed time,
 * so it crosses zero three seconds in; there the code shows GO, frees the brake once and switches
 * the timer to a m:ss.ff display. While paused, the timer shows the stored time left as m:ss. When
 * bc reaches zero, it marks the run over in pauseMenu, as completed only if hedefScoreUlasildiMi
 * is set.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using UnityEngine.UI;
using System;

[System.Serializable]
public class sayac : MonoBehaviour
{
	//zamanlar
	public float Baslangic;//level baslangic
	public float bc;//level gerisayim

    //yazilar
    public TextMeshProUGUI text321GoPro;
    public TextMeshProUGUI textGeriyeSayimPro;
    public Text textGeriyeSayim;

    public bool zamanBittiMi;

    public pauseMenu PauseMenu;
	private float goSonuc;
	
	//araba kontrolleri
	private static float kalanZaman;
	private ileriGit arabaButtonlari;
	
	//kapicaklar in kodlari
	public bool goGirildiMi;

    public bool hedefScoreUlasildiMi;


    public virtual void Awake()
    {
        // Audio starts paused and bekletCalistir turns it back on 1.5 s later.
        AudioListener.pause = true;
    }

    
    public virtual void Start()
    {
        zamanBittiMi = false;
        PauseMenu = (pauseMenu)GameObject.Find("GlobalControl").GetComponent(typeof(pauseMenu));

        // ileriGit lives on GlobalControl beside pauseMenu; the brake is forced on until GO.
        arabaButtonlari = (ileriGit)GameObject.Find("GlobalControl").GetComponent(typeof(ileriGit));
        ileriGit.frenBasildiMi = true; 

        StartCoroutine(bekletCalistir());
    }

   
    // Suspend execution for beklenilecek sure
    public virtual IEnumerator bekletCalistir()
    {
        
        yield return new WaitForSeconds(1.5f);

        AudioListener.pause = false; 
    }

    public virtual void Update()
    {
        int dakika;
        int saniye;
        float saniyeFloat = 0;

        if (PauseMenu.paused == false)
        {
            bc = Baslangic - Time.timeSinceLevelLoad;

            
            dakika = (int)(bc / 60);
            saniye = (int)(bc % 60);
            saniyeFloat = bc % 60;
            // Example: with Baslangic 90 at 1.2 s, bc is 88.8 and goSonuc is 1.8, which "0"
            // formatting rounds and shows as "2".
            goSonuc = (bc - Baslangic) + 3;

            if (goSonuc > 0.001f)
                text321GoPro.text = goSonuc.ToString("0");
            else
                text321GoPro.text = string.Empty;

        }
        else
        {
            kalanZaman = bc;

            dakika = (int)(kalanZaman / 60);
            saniye = (int)(kalanZaman % 60);
            textGeriyeSayimPro.text = dakika + ":" + saniye.ToString("D2"); //D2 yandaki sayi sifir olusturma double tipinde de calisiyormus asagida question da yarim sifir bulmak icin cunku (F2/F1) ondalik seyleri anliyor
        }
           
        // Checked outside the pause branch, so bc is clamped to 0 and the run is flagged over even
        // while paused.
        if (bc <= 0)
        {
            bc = 0;
            zamanBittiMi = true;
            textGeriyeSayimPro.text = "0:0";
        }

        // goSonuc is not updated while paused, so this block keeps its last decision during a
        // pause.
        if (goSonuc < 0.001f)
        {
            // Seconds are not zero-padded here: bc = 65.37 shows "1:5.37". While paused the m:ss
            // form above stays.
            if (PauseMenu.paused == false)
                textGeriyeSayimPro.text = dakika + ":" + saniyeFloat.ToString("F2");
            text321GoPro.text = "<color=green>G O !</color>"; //isaretlerin icine <color=blue>1x</color>


            // goGirildiMi makes the brake release happen only once, so later brake presses are not
            // undone every frame.
            if (goGirildiMi == false)
            {
                ileriGit.frenBasildiMi = false;

                goGirildiMi = true;
            }
        }

        // GO stays on screen for one second, until goSonuc drops below -1, four seconds into the
        // level.
        if (goSonuc < -1)
            text321GoPro.text = string.Empty;

        if (zamanBittiMi == true)
        {
            PauseMenu.oyunBittiMi = true;

            if (hedefScoreUlasildiMi == true)
                PauseMenu.bolumTamamlandiMi = true;
            else
                PauseMenu.bolumTamamlandiMi = false;

            // Setting paused lets pauseMenu.OnGUI run its end-of-run handling; timeScale stays
            // unchanged here.
            PauseMenu.paused = true;      
        }
    }
}
