/*
 * Holds the driving input from the on-screen buttons in static fields that other scripts read:
 * deger is the throttle (1 forward, -1 reverse, 0 released) and frenBasildiMi is the brake flag.
 * The throttle handlers set deger directly. The brake handlers set a flag that makes Update keep
 * the brake and both stop lights on every frame until release turns them off. Start sets the brake
 * on, and sayac clears it when its countdown reaches GO.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ileriGit : MonoBehaviour
{

    public static int deger;
    public static int geriDeger;
    private GameObject solStop;
    private GameObject sagStop;
    public static bool frenBasildiMi;
    public static bool nosBasildiMi;
    private sayac Sayac;
    private bool frenUpdateGirsinMi;
    private int frenTiklanmaSayisi;
    public int girilmeSayisi;

    public virtual void Start()
    {
        frenBasildiMi = true;

        Sayac = (sayac)GameObject.Find("GeriyeSayim").GetComponent(typeof(sayac));
        
        
    }

    public virtual void Update()
    {
        // The stop-light objects are found by name every frame before the brake methods use their
        // renderers.
        solStop = GameObject.Find("solStop");
        sagStop = GameObject.Find("sagStop");
        // The brake pad is held: hold the brake and keep the brake lights on.
        if (frenUpdateGirsinMi)
            frenAktifEt();
    }


    public virtual IEnumerator frenKontrolEt()
    {
        // Acts only when frenTiklanmaSayisi is 1. After 0.2 s it releases the brake, and the count
        // of 5 blocks another run until frenPasifEt1 resets it to 0, 1.3 s later.
        if (frenTiklanmaSayisi == 1)
        {
            yield return new WaitForSeconds(0.2f);
            StartCoroutine(frenPasifEt1());
            frenTiklanmaSayisi = 5;           
        }
    }

    public virtual void frenAktifEt()
    {
        frenBasildiMi = true;
        solStop.renderer.enabled = true;
        sagStop.renderer.enabled = true;
    }

    public virtual void frenPasifEt()
    {
        frenBasildiMi = false;
        solStop.renderer.enabled = false;
        sagStop.renderer.enabled = false;
    }

    public virtual IEnumerator frenPasifEt1()
    {
        frenBasildiMi = false;
        solStop.renderer.enabled = false;
        sagStop.renderer.enabled = false;

        yield return new WaitForSeconds(1.3f);
        frenTiklanmaSayisi = 0;
    }

    public virtual void nosAktifEt()
    {
        // NOS sets the same full throttle value that gazaBas sets.
        nosBasildiMi = true;
        deger = 1;
    }

    public virtual void nosPasifEt()
    {
        nosBasildiMi = false;
        deger = 0;
    }

    public virtual void gazaBas()
    {
        deger = 1;
    }
    public virtual void gazaBasma()
    {
        deger = 0;
    }

    public virtual void geriGazaBas()
    {
        deger = -1;
    }

    public virtual void geriGasaBasma()
    {
        deger = 0;
    }

    public virtual void freneBas()
    {
        frenUpdateGirsinMi = true;
    }

    public virtual void freneBasma()
    {
        frenUpdateGirsinMi = false;
        frenPasifEt();
    }
}
