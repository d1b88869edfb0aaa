/*
 * Runs the pause, game-over and level-complete panels and saves unlocked levels. Pausing shows the
 * pause panel, drops Time.timeScale to nearly zero and pauses audio, and resuming undoes all of
 * this. sayac and terrainCarpisma end a run by setting oyunBittiMi, bolumTamamlandiMi and paused.
 * OnGUI then handles the end once: it shows the next-level menu and saves the level, or shows the
 * game-over panel after two seconds, and it disables the driving controls. Button handlers restart
 * the level, exit to scene 0 or go on to the next level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseMenu : MonoBehaviour
{
    
    public GameObject pausePanel;
    public GameObject GameOverPanel;
    public GameObject NextLevelMenu;
    public bool paused;
    public bool oyunBittiMi;
    public bool bolumTamamlandiMi;

    public int intGirdiMi;
    public bool carptiMi;
    private int intGecisReklamGosterim;

    private bool motorDurduMu = true;
    private bool pauseReklamSayisiGirdiMi;
    private int intBirDefagir;

    public int[] leveller;


    public virtual void Start()
    {
        pausePanel.SetActive(false);
        GameOverPanel.SetActive(false);

        // Count stored under reklamSayisi; OnGUI raises it by one and saves it each time a run
        // ends.
        intGecisReklamGosterim = PlayerPrefs.GetInt("reklamSayisi");

        carptiMi = false;
        intGirdiMi=0;

        Screen.showCursor = true;
        Screen.lockCursor = false;
        paused = false;
        oyunBittiMi = false;
        bolumTamamlandiMi = false;
        
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("escape") && oyunBittiMi == false)
        {
            // Only a timeScale of exactly 1 counts as running; pauseGame sets 0.00001, so any
            // other value is read as paused and the key resumes.
            if (Time.timeScale == 1.0f)
            {

                pauseGame();
                paused = true;
            }
            else
            {
                resumeGame();
                paused = false;
            }
        }
    }

    public virtual void resumeGame()
    {
        Time.timeScale = 1.0f;
        pauseMenuGotur();
        Screen.showCursor = true;
        Screen.lockCursor = false;

        AudioListener.pause = false;

        paused = false;
        oyunBittiMi = false;
        bolumTamamlandiMi = false;
    }

    public virtual void pauseGame()
    {
        pauseMenuGetir();
        Time.timeScale = 0.00001f;
        Screen.showCursor = false;
        Screen.lockCursor = true;
        AudioListener.pause = true;
    }

    public virtual void OnGUI()
    {
        if (paused == true)
        {          
            Screen.showCursor = false;
            Screen.lockCursor = true;

            if (oyunBittiMi == true)
            {
                // intBirDefagir starts at 0 and is set only to 40 in this class, so the end-of-run
                // block runs at most once for each loaded scene.
                if (intBirDefagir == 0)
                {
                    intBirDefagir = 40;

                    if (bolumTamamlandiMi == true)
                    {
                        LevelTamamlandiMenuGetir();

                        if (Application.loadedLevel < Application.levelCount)
                        {
                            levelKaydet(Application.loadedLevel);
                        }
                        else
                            levelKaydet(Application.loadedLevel);
                    }
                    else
                    StartCoroutine(pauseMenuGetirOyunBitti());

                    // Second once-only guard: it counts the run for reklamSayisi and turns off the
                    // driving controls.
                    if (intGirdiMi == 0)
                    {
                        intGirdiMi = 5;
                        carptiMi = true;
                        intGecisReklamGosterim++;
                        PlayerPrefs.SetInt("reklamSayisi", intGecisReklamGosterim);

                        butonlariIptalEt();
                    }                   
                }
            }
            else
                pauseMenuGetir();
        }
    }

    /// <summary>
    /// With 5 scenes (0 to 4), maxLevel becomes 4: scenes 0 to 3 save themselves and load the next
    /// scene, and scene 4 loads scene 0.
    /// </summary>
    void LoadNextLevel()
    {
        int maxLevel;
        int currentLevel;
        maxLevel = Application.levelCount;
        currentLevel = Application.loadedLevel;
        maxLevel = maxLevel-1;
        if (currentLevel < maxLevel)
        {
            levelKaydet(currentLevel);
            Application.LoadLevel(currentLevel + 1);

        }
        else
        {
            Application.LoadLevel(0);
        }
    }

    void levelKaydet(int levelNumarasi)
    {
        // levelNumarasi must lie within leveller's length. Saving 3 writes "level3" = 100,
        // which levelKilitKontrolEt treats as unlocked.
        leveller[levelNumarasi] = 100;
        PlayerPrefs.SetInt("level" + levelNumarasi, leveller[levelNumarasi]);

        print (	"level  " + levelNumarasi + "   kayıt edildi");

    }

    void LevelTamamlandiMenuGetir()
    {
        NextLevelMenu.SetActive(true);
        pausePanel.SetActive(false);
        GameOverPanel.SetActive(false);
    }


    public virtual void butonlariIptalEt()
    {
        // Disabling ileriGit stops its Update from holding the brake. The statics below then leave
        // the throttle released and the brake on.
        ileriGit ileriGitt = (ileriGit)GameObject.Find("GlobalControl").GetComponent(typeof(ileriGit));
        ileriGitt.enabled = false;

        // GameObject.Find returns only active objects, so this line needs Fren to still be active
        // when it runs.
        GameObject.Find("Fren").SetActive(false);

        ileriGit.deger = 0; //gaz hep birakilmis gelen deger
        ileriGit.frenBasildiMi = true; //fren olunca gelen degeri kapatiyorum
    }

    public virtual void butonlariAktifEt()
    {
        ileriGit ileriGitt = (ileriGit)GameObject.Find("GlobalControl").GetComponent(typeof(ileriGit));
        ileriGitt.enabled = true;

        // Only the component and the brake flag are restored here; the Fren object is not
        // reactivated.
        ileriGit.frenBasildiMi = false; //fren olunca gelen degeri kapatiyorum
    }


    void pauseMenuGetir()
    {
        pausePanel.SetActive(true);
        GameOverPanel.SetActive(false);
        NextLevelMenu.SetActive(false);
    }

    private IEnumerator pauseMenuGetirOyunBitti()
    {
        // Runs at most once per component. WaitForSeconds follows Time.timeScale, so the
        // two-second wait counts scaled time.
        if (motorDurduMu == true)
        {
            yield return new WaitForSeconds(2); //2 saniye sonra araba dursun

            GameOverPanel.SetActive(true);
            pausePanel.SetActive(false);
            NextLevelMenu.SetActive(false);

            motorDurduMu = false;
        }
    }

    void pauseMenuGotur()
    {
        pausePanel.SetActive(false);
    }

    public virtual void nextLevel()
    {
        // Resuming first brings timeScale back to 1 and clears the end flags before the scene
        // changes.
        resumeGame();
        LoadNextLevel();
        levelKaydet(Application.loadedLevel);
    }

    public virtual void resumeOnClick()
    {
        resumeGame();
        paused = false;
    }
    public virtual void restartLevel()
    {
        resumeGame();
        // Reloads the current scene with time and audio already restored.
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void exit()
    {
        resumeOnClick();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Same toggle as the Escape key, for an on-screen button; it does nothing once the run is
    /// over.
    /// </summary>
    public virtual void pauseResumeOnclick()
    {
        if (oyunBittiMi == false)
        {
            if (Time.timeScale == 1.0f)
            {
                pauseGame();
                paused = true;
            }
            else
            {
                resumeGame();
                paused = false;
            }
        }
    }
}
