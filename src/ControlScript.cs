/*
 * Runs a vehicle demo scene. Start copies inspector settings into static fields, which stay
 * readable without a reference to this component. Update keeps frame timing, restarts the scene
 * and recovers a fallen vehicle, while OnGUI draws a vehicle menu and spawns a prefab once no
 * vehicle exists. The spawned instance is held in newVehicle and shared by the fall check, the
 * camera, the HUD and the swap methods. sonrakiArabaGetir and oncekiArabaGetir destroy it and
 * spawn the next or previous prefab through yeniAraciAyarla. The remaining public methods show or
 * hide given objects, store or load levels through PlayerPrefs, open an address or quit.
 */
using UnityEngine;

[System.Serializable]
public class ControlScript  : MonoBehaviour
{
	/// <summary>
	/// Milliseconds of the last frame, scaled by Time.timeScale and written each Update; frameDelta
	/// below holds the same value without the scale.
	/// </summary>
	[System.NonSerialized]
	static public float delta  = 0.0f;
	
	[System.NonSerialized]
	static public float frameDelta  = 0.0f;
	
	/// <summary>
	/// FixedUpdate step times 100, so it is 1 at the 0.01 second step OnGUI sets when the time
	/// scale is 1.
	/// </summary>
	[System.NonSerialized]
	static public float fixedDelta  = 0.0f;
	
	/// <summary>
	/// When set, OnGUI draws no menu and Update turns the HUD on by itself once the camera has a
	/// target.
	/// </summary>
	public bool noMenu  = false;
	
	public bool noHud  = false;
	
	/// <summary>
	/// Prefab last picked from vehicles; OnGUI shows the menu and may spawn only while this is
	/// null.
	/// </summary>
	private GameObject vehicle ;
	
	/// <summary>
	/// -1 means no selection, and OnGUI spawns only when the index is something else.
	/// </summary>
	private int vehicleIndex  = -1;
	
	/// <summary>
	/// Live instance in the scene that the fall check, camera, HUD and swap methods all act on.
	/// </summary>
	private GameObject newVehicle ;
	
	private VehicleParent newVehicleScript ;
	
	public GameObject[] vehicles ;
	
	/// <summary>
	/// Static copy of spawnPointSet made in Start; Update moves a fallen vehicle here.
	/// </summary>
	[System.NonSerialized]
	static public Vector3 spawnPoint ;
	
	public Vector3 spawnPointSet  = new Vector3(0,7,0);
	
	[System.NonSerialized]
	static public Vector3 spawnRot ;
	
	public Vector3 spawnRotation  = Vector3.forward;
	
	public Transform mainCam ;
	
	[System.NonSerialized]
	static public Transform cam ;
	
	[System.NonSerialized]
	static public CameraScript camScript ;
	
	public GameObject title ;
	
	private bool automaticShift  = true;
	
	private int boostType  = 0;
	
	public bool useMetricUnits  = false;
	
	[System.NonSerialized]
	static public bool metricUnits  = false;
	
	public bool setBoostPower  = true;
	
	public Transform hud ;
	
	public Material[] hudBoostMaterials ;
	
	private HUDScript hudScript ;
	
	[System.NonSerialized]
	static public Material[] boostMaterials ;
	
	/// <summary>
	/// Height below which Update puts the vehicle back at the spawn point.
	/// </summary>
	public float fallLimit  = -300f;
	
	[System.NonSerialized]
	static public Transform tireMark ;
	
	public Transform tireMarkObject ;
	
	[System.NonSerialized]
	static public int tireMarkLength  = 0;
	
	public int tireMarkLengthSet  = 100;
	
	[System.NonSerialized]
	static public int tireMarkQuality  = 0;
	
	public int tireMarkQualitySet  = 10;
	
	[System.NonSerialized]
	static public int tireMarkTime  = 0;
	
	public int tireMarkTimeSet  = 10000;
	
	[System.NonSerialized]
	static public string accelAxisStatic ;
	
	[System.NonSerialized]
	static public string gasAxisStatic ;
	
	[System.NonSerialized]
	static public string brakeAxisStatic ;
	
	[System.NonSerialized]
	static public string steerAxisStatic ;
	
	[System.NonSerialized]
	static public string flipAxisStatic ;
	
	[System.NonSerialized]
	static public string rollAxisStatic ;
	
	[System.NonSerialized]
	static public string boostButtonStatic ;
	
	[System.NonSerialized]
	static public string ebrakeButtonStatic ;
	
	[System.NonSerialized]
	static public string upShiftButtonStatic ;
	
	[System.NonSerialized]
	static public string downShiftButtonStatic ;
	
	[System.NonSerialized]
	static public string camAxisXStatic ;
	
	[System.NonSerialized]
	static public string camAxisYStatic ;
	
	[System.NonSerialized]
	static public string changeCamModeButtonStatic ;
	
	[System.NonSerialized]
	static public string changeCamPosButtonStatic ;
	
	[System.NonSerialized]
	static public string lookBackButtonStatic ;
	
	[System.NonSerialized]
	static public string resetButtonStatic ;
	
	[System.NonSerialized]
	static public string respawnButtonStatic ;
	
	[System.NonSerialized]
	static public string restartButtonStatic ;
	
	public string accelAxis  = "Accel";
	
	public string gasAxis  = "Gas";
	
	public string brakeAxis  = "Brake";
	
	public string steerAxis  = "Horizontal";
	
	public string flipAxis  = "Vertical";
	
	public string rollAxis  = "Roll";
	
	public string boostButton  = "Boost";
	
	public string ebrakeButton  = "EBrake";
	
	public string upShiftButton  = "UpShift";
	
	public string downShiftButton  = "DownShift";
	
	public string camAxisX  = "CameraX";
	
	public string camAxisY  = "CameraY";
	
	public string changeCamModeButton  = "Camera Mode";
	
	public string changeCamPosButton  = "Camera Pos";
	
	public string lookBackButton  = "Fire2";
	
	public string resetButton  = "Reset";
	
	public string respawnButton  = "Respawn";
	
	public string restartButton  = "Restart";
	
	/// <summary>
	/// Written only by the map and car methods, which always set these two flags to opposite
	/// values.
	/// </summary>
	private bool mapSahnesiMi  = false;
	
	private bool carSahnesiMi  = true;
	
	/// <summary>
	/// Read from the yuklenecekLevel key in Start; yarisaBasla uses its own local variable instead.
	/// </summary>
	private int kacinciLevel  = 0;
	
	private GameObject particleSil ;
	
	public virtual void  Start (){
        // Statics outlive a scene load, so the ileriGit values are cleared here at scene start.
        ileriGit.deger = 0;
        ileriGit.frenBasildiMi = false;
        ileriGit.nosBasildiMi = false;
        // GetInt returns 0 when the key has never been set.
        kacinciLevel = PlayerPrefs.GetInt("yuklenecekLevel");
		
		// Copies inspector values into the statics; anything that reads them before this Start
		// runs sees null or zero.
		accelAxisStatic = accelAxis;
		gasAxisStatic = gasAxis;
		brakeAxisStatic = brakeAxis;
		steerAxisStatic = steerAxis;
		flipAxisStatic = flipAxis;
		rollAxisStatic = rollAxis;
		boostButtonStatic = boostButton;
		ebrakeButtonStatic = ebrakeButton;
		upShiftButtonStatic = upShiftButton;
		downShiftButtonStatic = downShiftButton;
		camAxisXStatic = camAxisX;
		camAxisYStatic = camAxisY;
		changeCamModeButtonStatic = changeCamModeButton;
		changeCamPosButtonStatic = changeCamPosButton;
		lookBackButtonStatic = lookBackButton;
		resetButtonStatic = resetButton;
		respawnButtonStatic = respawnButton;
		restartButtonStatic = restartButton;
		
		spawnPoint = spawnPointSet;
		spawnRot = spawnRotation;
		
		cam = mainCam;
		
		boostMaterials = hudBoostMaterials;
		
		metricUnits = useMetricUnits;
		
		tireMark = tireMarkObject;
		tireMarkLength = tireMarkLengthSet;
		tireMarkQuality = tireMarkQualitySet;
		tireMarkTime = tireMarkTimeSet;
		
		// With noMenu the title stays hidden from the start.
		if (noMenu && title)
			title.SetActive(false);
		
		if (cam)
			camScript = (CameraScript)cam.GetComponent(typeof(CameraScript));
		
		if (hud)
			hudScript = (HUDScript)hud.GetComponent(typeof(HUDScript));
		
		// Asks for the highest frame rate the machine allows, so delta and frameDelta vary with
		// its speed.
		Application.targetFrameRate = int.MaxValue;
		}
		
	public virtual void  Update (){
		// Example: deltaTime 0.016 and timeScale 0.5 give delta 8 and frameDelta 16.
		delta = Time.deltaTime * 1000 * Time.timeScale;
		frameDelta = Time.deltaTime * 1000;
		
		// timeScale is global and survives a scene load, so it is put back to 1 before the current
		// scene reloads.
		if (Input.GetButtonDown(restartButton))
		{Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);}
			
		
		
       if (newVehicle)
        {
            
               
		  // Below fallLimit the vehicle goes back to spawnPoint facing spawnRot, and both
		  // velocities are zeroed so it does not keep falling or spinning.
		  if (newVehicle.transform.position.y < fallLimit)
			{
                  
			newVehicle.rigidbody.MovePosition(spawnPoint);
			newVehicle.rigidbody.MoveRotation(Quaternion.LookRotation(spawnRot, Vector3.up));
			newVehicle.rigidbody.velocity = Vector3.zero;
			newVehicle.rigidbody.angularVelocity = Vector3.zero;
			}
        }
		
		
		// This matters only in noMenu mode, where OnGUI never spawns: the HUD is switched on once,
		// while it is still inactive and the camera has a target, and then follows that target.
		// camScript must exist here, since it is read without a null check.
		if (hud && noMenu && !noHud && !hud.gameObject.activeSelf && camScript.target)
		{hud.gameObject.SetActive(true);
			hudScript.target = camScript.target;
			hudScript.Start();}
		}
		
	public virtual void  FixedUpdate (){
		// Example: after OnGUI sets fixedDeltaTime to 0.005 at timeScale 0.5, fixedDelta is 0.5.
		fixedDelta = Time.fixedDeltaTime * 100;
		}
		
	public virtual void  OnGUI (){
		
		// Ties the physics step to the time scale on every GUI call, so slow motion runs with
		// finer steps: timeScale 1 gives 0.01 seconds and 0.25 gives 0.0025.
		if (!noHud) Time.fixedDeltaTime = Time.timeScale * 0.01f;
		
		// The menu shows, and a spawn can happen, only while no vehicle has been picked and the
		// menu is enabled.
		if (!vehicle && !noMenu)
		{

			
			
			
			if (title)
           
				title.SetActive(true);
			
			// Each button rectangle is given as screen fractions; on a 1920 by 1080 screen this
			// one sits at 672, 324 and measures 192 by 54 pixels.
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.35f, 0.3f)).x, F.NormalViewPos(new Vector2(0.35f, 0.3f)).y, F.NormalViewPos(new Vector2(0.1f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "RWD Car") && !vehicle)
				vehicleIndex = 0;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.35f, 0.4f)).x, F.NormalViewPos(new Vector2(0.35f, 0.4f)).y, F.NormalViewPos(new Vector2(0.1f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "FWD Car") && !vehicle)
				vehicleIndex = 1;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.35f, 0.5f)).x, F.NormalViewPos(new Vector2(0.35f, 0.5f)).y, F.NormalViewPos(new Vector2(0.1f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Bike") && !vehicle)
				vehicleIndex = 2;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.35f, 0.6f)).x, F.NormalViewPos(new Vector2(0.35f, 0.6f)).y, F.NormalViewPos(new Vector2(0.1f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "MonoWheel") && !vehicle)
				vehicleIndex = 3;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.35f, 0.7f)).x, F.NormalViewPos(new Vector2(0.35f, 0.7f)).y, F.NormalViewPos(new Vector2(0.1f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "4WD Truck") && !vehicle)
				vehicleIndex = 4;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.35f, 0.8f)).x, F.NormalViewPos(new Vector2(0.35f, 0.8f)).y, F.NormalViewPos(new Vector2(0.1f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Limousine") && !vehicle)
				vehicleIndex = 5;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.55f, 0.3f)).x, F.NormalViewPos(new Vector2(0.55f, 0.3f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Small Car") && !vehicle)
				vehicleIndex = 6;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.55f, 0.4f)).x, F.NormalViewPos(new Vector2(0.55f, 0.4f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Monster Truck") && !vehicle)
				vehicleIndex = 7;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.55f, 0.5f)).x, F.NormalViewPos(new Vector2(0.55f, 0.5f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "3 Wheeler #1") && !vehicle)
				vehicleIndex = 8;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.55f, 0.6f)).x, F.NormalViewPos(new Vector2(0.55f, 0.6f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "3 Wheeler #2") && !vehicle)
				vehicleIndex = 9;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.55f, 0.7f)).x, F.NormalViewPos(new Vector2(0.55f, 0.7f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Dragster") && !vehicle)
				vehicleIndex = 10;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.55f, 0.8f)).x, F.NormalViewPos(new Vector2(0.55f, 0.8f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Tank") && !vehicle)
				vehicleIndex = 11;
			
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.75f, 0.3f)).x, F.NormalViewPos(new Vector2(0.75f, 0.3f)).y, F.NormalViewPos(new Vector2(0.10f, 0.04f)).x, F.NormalViewPos(new Vector2(0.10f, 0.05f)).y), "Double Bus") && !vehicle)
				vehicleIndex = 12;
			
			// These buttons in the left column change settings that are applied to the next spawn,
			// and their labels show the current state.
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.02f, 0.5f)).x, F.NormalViewPos(new Vector2(0.02f, 0.5f)).y, F.NormalViewPos(new Vector2(0.15f, 0.04f)).x, F.NormalViewPos(new Vector2(0.15f, 0.05f)).y), (!automaticShift)? "Auto Shift : Off" : "Auto Shift : On"))
				automaticShift = !automaticShift;
			
			// Cycles through 0, 1, 2, 3 and 4, then back to 0.
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.02f, 0.6f)).x, F.NormalViewPos(new Vector2(0.02f, 0.6f)).y, F.NormalViewPos(new Vector2(0.15f, 0.04f)).x, F.NormalViewPos(new Vector2(0.15f, 0.05f)).y), "Boost Type: " + boostType))
				boostType = (boostType >= 4)? 0 : (boostType + 1);
			
			// Any quality level other than 0 counts as High, and a click drops it to 0; from 0, a
			// click goes to 1.
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.02f, 0.7f)).x, F.NormalViewPos(new Vector2(0.02f, 0.7f)).y, F.NormalViewPos(new Vector2(0.15f, 0.04f)).x, F.NormalViewPos(new Vector2(0.15f, 0.05f)).y), (QualitySettings.GetQualityLevel() != 0)? "Quality: High" : "Quality: Low"))
				QualitySettings.SetQualityLevel((QualitySettings.GetQualityLevel() != 0)? 0 : 1);
			
			// Flips the static directly, so the inspector's useMetricUnits stays unchanged.
			if (GUI.Button(new Rect(F.NormalViewPos(new Vector2(0.02f, 0.8f)).x, F.NormalViewPos(new Vector2(0.02f, 0.8f)).y, F.NormalViewPos(new Vector2(0.15f, 0.04f)).x, F.NormalViewPos(new Vector2(0.15f, 0.05f)).y), (!metricUnits)? "Units: Imperial" : "Units: Metric"))
				metricUnits = !metricUnits;
			
			// The saved index from the arabaSayisi key replaces any button choice made above in
			// this call. An unset key gives 0, so unless -1 is stored, the block below runs in
			// this same call.
			vehicleIndex = PlayerPrefs.GetInt("arabaSayisi");
			
			
			
			if (vehicleIndex != -1)
			{vehicle = vehicles[vehicleIndex];
                // Spawns at the inspector spawnPointSet and spawnRotation, which Start also copied
                // into the statics used for fall recovery.
                newVehicle = (GameObject) Instantiate(vehicle, spawnPointSet, Quaternion.LookRotation(spawnRotation, Vector3.up));
				// The prefab must carry a VehicleParent, since its fields are set straight away.
				newVehicleScript = (VehicleParent)newVehicle.GetComponent(typeof(VehicleParent));
				
				newVehicleScript.autoShift = automaticShift;
				
				newVehicleScript.boostType = boostType;
				
				// Each boost type raises burn rate and power to a minimum but keeps larger prefab
				// values: for type 2, a burn rate of 2 becomes 5 and one of 7 stays 7.
				if (setBoostPower)
				{if (boostType == 2)
					{newVehicleScript.boostBurnRate = Mathf.Max(5, newVehicleScript.boostBurnRate);
						newVehicleScript.boostPower = Mathf.Max(0.8f, newVehicleScript.boostPower);}
					
					if (boostType == 3)
						newVehicleScript.boostBurnRate = Mathf.Max(3, newVehicleScript.boostBurnRate);
					
					if (boostType == 4)
					{newVehicleScript.boostBurnRate = Mathf.Max(3, newVehicleScript.boostBurnRate);
						newVehicleScript.boostPower = Mathf.Max(2, newVehicleScript.boostPower);}}
				
				// Start is called again so the camera and HUD set themselves up for the new
				// target.
				camScript.target = newVehicle.transform;
				camScript.Start();
				
				
                
				
				if (hud && !noHud)
                {
					hud.gameObject.SetActive(true);
					hudScript.target = newVehicle.transform;
					hudScript.Start();
                }
				
				if (title)
					title.SetActive(false);
				
				
			}}}
			
	/// <summary>
	/// Destroys the current vehicle, steps the saved index forward through 0 to 7 and spawns that
	/// prefab, so a saved 3 becomes 4 and a saved 7 wraps to 0. vehicles needs at least eight
	/// entries.
	/// </summary>
	public virtual void  sonrakiArabaGetir (){
     
        
        // Destroy takes effect at the end of the frame, so the old and new vehicles briefly exist
        // together.
        Destroy(newVehicle);
        vehicleIndex = PlayerPrefs.GetInt("arabaSayisi");


        if (vehicleIndex == 7)
        {
            PlayerPrefs.SetInt("arabaSayisi", 0);
            vehicleIndex=0;
        }
        else
        {
            PlayerPrefs.SetInt("arabaSayisi", vehicleIndex + 1); 
                 // Reads back the value just written, so the field and the stored key match.
                 vehicleIndex = PlayerPrefs.GetInt("arabaSayisi");
              
        }

               vehicle = vehicles[vehicleIndex];
                

                newVehicle = (GameObject)Instantiate(vehicle, spawnPointSet, Quaternion.LookRotation(spawnRotation, Vector3.up));
        yeniAraciAyarla();

        // Removes leftover objects named particleparent after the swap.
        particSil();
			}

    /// <summary>
    /// Mirror of sonrakiArabaGetir that steps back instead, with 0 wrapping to 7; a saved 5, for
    /// example, spawns index 4.
    /// </summary>
    public virtual void oncekiArabaGetir()
    {
        


        Destroy(newVehicle);
        vehicleIndex = PlayerPrefs.GetInt("arabaSayisi");


        if (vehicleIndex == 0)
        {
            PlayerPrefs.SetInt("arabaSayisi", 7);
            vehicleIndex = 7;
        }
        else
        {
            PlayerPrefs.SetInt("arabaSayisi", vehicleIndex - 1);
            vehicleIndex = PlayerPrefs.GetInt("arabaSayisi");
        }

        vehicle = vehicles[vehicleIndex];

        newVehicle = (GameObject)Instantiate(vehicle, spawnPointSet, Quaternion.LookRotation(spawnRotation, Vector3.up));
        yeniAraciAyarla();

        particSil();
    }

    /// <summary>
    /// Gives a swapped-in car the chosen shift and boost options, and points the camera and HUD at it,
    /// as the first spawn in OnGUI does.
    /// </summary>
    private void yeniAraciAyarla()
    {
        newVehicleScript = (VehicleParent)newVehicle.GetComponent(typeof(VehicleParent));
        newVehicleScript.autoShift = automaticShift;
        newVehicleScript.boostType = boostType;
        if (setBoostPower)
        {
            if (boostType == 2)
            {
                newVehicleScript.boostBurnRate = Mathf.Max(5, newVehicleScript.boostBurnRate);
                newVehicleScript.boostPower = Mathf.Max(0.8f, newVehicleScript.boostPower);
            }
            if (boostType == 3)
                newVehicleScript.boostBurnRate = Mathf.Max(3, newVehicleScript.boostBurnRate);
            if (boostType == 4)
            {
                newVehicleScript.boostBurnRate = Mathf.Max(3, newVehicleScript.boostBurnRate);
                newVehicleScript.boostPower = Mathf.Max(2, newVehicleScript.boostPower);
            }
        }
        camScript.target = newVehicle.transform;
        camScript.Start();
        // Unlike the spawn in OnGUI, this does not activate the HUD, so it shows only if an
        // earlier spawn already turned it on.
        if (hud && !noHud)
        {
            hudScript.target = newVehicle.transform;
            hudScript.Start();
        }
    }

    /// <summary>
    /// Shows the given map object and sets the flags to map mode; carSahnesiGetir undoes both.
    /// </summary>
    public virtual void mapSahnesiGetir( GameObject mapObj)
    {
        mapObj.SetActive(true);
        mapSahnesiMi = true;
        carSahnesiMi = false;
    }

    public virtual void carSahnesiGetir( GameObject mapObj)
    {
        mapObj.SetActive(false);
        mapSahnesiMi = false;
        carSahnesiMi = true;
    }

    /// <summary>
    /// Saves which level yarisaBasla will load next.
    /// </summary>
    public virtual void LevelNumarasiAta( int levelNumarasi)
    {
        PlayerPrefs.SetInt("sonOynananLevel", levelNumarasi);
    }

    /// <summary>
    /// Loads the scene named level plus the saved sonOynananLevel number, but only when that
    /// level's own key holds more than 5. A saved 0, including an unset key, becomes level 1 and
    /// first writes 100 to level1, so that case always loads. Example: with a saved 3 and level3 at
    /// 0, nothing loads; with level3 at 100, the loading image shows and scene level3 loads.
    /// </summary>
    public virtual void yarisaBasla( GameObject loadingImg)
    {

        // This local hides the field read in Start.
        int kacinciLevel = PlayerPrefs.GetInt("sonOynananLevel");

        if (kacinciLevel == 0)
        {
            kacinciLevel++;
            print("yuklenen levellllll :" + "level" + kacinciLevel.ToString());
            PlayerPrefs.SetInt("level" + kacinciLevel.ToString(),    100);
        }

        if (PlayerPrefs.GetInt("level" + kacinciLevel.ToString())>5)
        {
            loadingImg.SetActive(true);
            Application.LoadLevel("level" + kacinciLevel.ToString());
        }

    }


    public virtual void enSonLeveliOyna()
    {
    }

    /// <summary>
    /// Flips the given object between shown and hidden; the Score and SignUp versions below work
    /// the same way.
    /// </summary>
    public virtual void CreditSahnesiGetir(GameObject Creditobj)
    {
        if (Creditobj.active==true)
        {
            Creditobj.SetActive(false);
        }
        else
        {
            Creditobj.SetActive(true);
        }
    }

    public virtual void ScoreSahnesiGetir(GameObject Score)
    {
        if (Score.active == true)
        {
            Score.SetActive(false);
        }
        else
        {
            Score.SetActive(true);
        }
    }


    public virtual void SignUpSahnesiGetir(GameObject Sign)
    {
        if (Sign.active == true)
        {
            Sign.SetActive(false);
        }
        else
        {
            Sign.SetActive(true);
        }
    }

    /// <summary>
    /// Only hides the object; the Score and Credit versions below do the same.
    /// </summary>
    public virtual void SignUpSahnesiGotur(GameObject Sign)
    {
        Sign.SetActive(false);
    }

    public virtual  void ScoreSahnesiGotur(GameObject Score)
    {
        Score.SetActive(false);
    }

    public virtual void CreditSahnesiGotur(GameObject Creditobj)
    {
        Creditobj.SetActive(false);
    }

    /// <summary>
    /// Opens the given address with the platform's default handler.
    /// </summary>
    public virtual void siteAc( string url)
    {
        Application.OpenURL(url);
    }


    public virtual void Exit()
    {
        Application.Quit();
    }


    /// <summary>
    /// This private form needs an active object named maplar in the scene, since GameObject.Find
    /// skips inactive objects.
    /// </summary>
    void carSahnesiGetir()
    {
        GameObject mapObj = GameObject.Find("maplar");
        mapObj.SetActive(false);
        mapSahnesiMi = false;
        carSahnesiMi = true;
    }


	/// <summary>
	/// Opens one of four fixed addresses; Random.Range with int arguments excludes the upper bound,
	/// so the value is 0 to 3.
	/// </summary>
	public virtual void  rastgeleSiteGetir (){
		
		var url1  = "http://www.youtube.com/watch?v=wTJK9HP4lEU";
		var url2  = "http://www.youtube.com/watch?v=jsJ3-UuPLjs";
		var url3  = "http://www.youtube.com/watch?v=asQ05N5eyBk";
		var url4  = "http://www.youtube.com/watch?v=sb_bGZ_8vaE";
		
		var random  = Random.Range(0,4);
		if (random==0) {   Application.OpenURL(url1);  }
		else if (random==1) {   Application.OpenURL(url2);  }
		else if (random==2) {   Application.OpenURL(url3);  }
		else if (random==3) {   Application.OpenURL(url4);  }
		else Application.OpenURL(url1);
	}


    /// <summary>
    /// Destroys every active object named particleparent. FindObjectsOfType scans the whole scene,
    /// so this suits rare calls such as a vehicle swap.
    /// </summary>
    void particSil()
    {
        GameObject[] gameobj = (GameObject[])FindObjectsOfType(typeof(GameObject));

        foreach (GameObject obj in gameobj)
        {

            if (obj.name == "particleparent")
                Destroy(obj);


        }
        
    }
	}
