// The host's part that Unity's editor and scene files play: builds each scene with the objects, names
// and inspector values that the scripts look up.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// A scene's index is its place here: 0 splash, 1 the garage menu, 2 and on the levels. Build
    /// and Program.Show both go by it.
    /// </summary>
    public static readonly string[] Names = { "splash", "menu", "level1", "level2" };

    private static readonly string[] cars = { "Sedan", "Hatchback", "Bike", "Monowheel", "Truck", "Limousine", "SmallCar", "MonsterTruck" };

    public static void Start(int first = 0)
    {
        Engine.Boot(Names, Build, first);
    }

    /// <summary>
    /// Called by Engine.Load once the old scene is gone. Objects are made under the names that the
    /// scripts and the commands look up.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            new GameObject("reklam").AddComponent<AdBanner>();
            new GameObject("Splash").AddComponent<loadingSahne>();
            return;
        }
        if (index == 1)
        {
            ControlScript garage = Controller(new GameObject("Garage"));
            garage.title = new GameObject("Title");
            // These panels start inactive, so GameObject.Find misses them until a script activates
            // them; Program's commands still find them.
            foreach (string panel in new[] { "maplar", "Credits", "Score", "SignUp", "LoadingImg" })
                new GameObject(panel).SetActive(false);
            new GameObject("particleparent");
            // With four scene names this is 3.
            new GameObject("LevelLocks").AddComponent<levelKilitKontrolEt>().levelSayisi = Names.Length - 1;
            new GameObject("kilitImg2");
            GameObject best = new GameObject("BestScore");
            // One object carries both the script and the Text it writes, so show prints that text
            // on BestScore.
            best.AddComponent<skorGetir>().SkorText = best.AddComponent<Text>();
            GameObject play = new GameObject("PlayService");
            play.AddComponent<JSUseExample>();
            play.AddComponent<PlayService>();
            GameObject loadingObject = new GameObject("Loading");
            loadingObject.AddComponent<loading>().loadingTexture = new Texture2D();
            loading1 bar = loadingObject.AddComponent<loading1>();
            // Both bars share one texture.
            bar.progressBarEmpty = bar.progressBarFull = new Texture2D();
            bar.bolumX = bar.bolumY = 2;
            return;
        }
        // Every index from 2 on builds the same level; only the timer's flag below tells them
        // apart.
        GameObject global = new GameObject("GlobalControl");
        Controller(global);
        pauseMenu pause = global.AddComponent<pauseMenu>();
        pause.pausePanel = new GameObject("PausePanel");
        pause.GameOverPanel = new GameObject("GameOverPanel");
        pause.NextLevelMenu = new GameObject("NextLevelMenu");
        pause.NextLevelMenu.SetActive(false);
        // One entry per scene name, 4 in all.
        pause.leveller = new int[Names.Length];
        global.AddComponent<ileriGit>();
        global.AddComponent<direksiyon>().direksiyonTexture = new Texture2D();
        global.AddComponent<loading>().loadingTexture = new Texture2D();
        sayac timer = new GameObject("GeriyeSayim").AddComponent<sayac>();
        timer.Baslangic = 63;
        timer.text321GoPro = new GameObject("Text321").AddComponent<TextMeshProUGUI>();
        timer.textGeriyeSayimPro = new GameObject("TimerText").AddComponent<TextMeshProUGUI>();
        // True in level1 (index 2), false in level2.
        timer.hedefScoreUlasildiMi = index == 2;
        new GameObject("Fren");
        // The brake lights start hidden, which show reports as "(not drawn)".
        new GameObject("solStop").AddComponent<Renderer>().enabled = false;
        new GameObject("sagStop").AddComponent<Renderer>().enabled = false;
        new GameObject("Kutu").tag = "kutu";
        new GameObject("Finish").AddComponent<finish>();
        GameObject sign = new GameObject("CurveSign");
        sign.AddComponent<Renderer>();
        sign.AddComponent<virajanimasyon>();
    }

    // The ControlScript of the garage and of each level, with its car prefabs, camera and HUD.
    private static ControlScript Controller(GameObject holder)
    {
        ControlScript control = holder.AddComponent<ControlScript>();
        control.vehicles = new GameObject[cars.Length];
        for (int i = 0; i < cars.Length; i++)
        {
            // The true flag makes each car a prefab outside the scene: it gets no Awake, Start or
            // updates and can't be found by name. Only its Instantiate clones take part in frames.
            // Each call makes its own set.
            GameObject car = new GameObject(cars[i], true) { tag = "car" };
            car.AddComponent<Rigidbody>();
            car.AddComponent<VehicleParent>();
            car.AddComponent<CarControl>();
            car.AddComponent<terrainCarpisma>();
            control.vehicles[i] = car;
        }
        GameObject camera = new GameObject("MainCamera");
        camera.AddComponent<CameraScript>();
        control.mainCam = camera.transform;
        GameObject hud = new GameObject("HUD");
        hud.AddComponent<HUDScript>();
        // The HUD starts inactive, so its HUDScript gets no Awake or Start until the object is
        // activated.
        hud.SetActive(false);
        control.hud = hud.transform;
        return control;
    }
}
