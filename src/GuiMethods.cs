/*
 * Runs the in-game interface for one helicopter level: wave flow, pause, game over, mission
 * complete, weapon buttons and scene loading. Update drives the flow each frame. It counts tagged
 * enemies, feeds the labels, and when all three counts reach zero either starts the next wave or
 * schedules the mission-complete screen. Wave starts, the end screens and the crosshair are timed
 * with Invoke, so they run a few seconds after the call. The class shares static flags on
 * BBHelicopterScript (start, fireMachineGun, lerpValue) and reads the static sound setting
 * GuiMethodsForMenu.SoundOn. Pause and resume must stay paired, because pause zeroes
 * Time.timeScale and resume restores it.
 */
using UnityEngine;


public class GuiMethods : MonoBehaviour
{
    public bool showRemainingEnemies;
    public GUISkin skin;
    public GameObject[] enemies;
    public GameObject[] otherEnemies;
    public GameObject[] otherEnemies2;
    public GameObject downCamera;
    public GameObject followCamera;
    public GameObject cabinCamera;
    public GameObject[] wave2Enemies;
    public GameObject levelCompleteGroup;
    public GameObject allWidgets;

    public GameObject pauseGroup;
    public GameObject gameOverGroup;
    public GameObject AllEnemies;
    public GameObject Loading;
    public GameObject EnemyCount;
    public GameObject waveCameraMove;
    public GameObject BBHeli;
    public GameObject missile;
    public GameObject grenade;
    public GameObject gunFire;
    public GameObject tapToStart;
    public GameObject PauseTexture;
    public GameObject ResumeBtn;
    public GameObject RestartBtn;
    public GameObject MenuBtn;
    public GameObject NextBtn;
    public GameObject missionComplete;
    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject gameOver;
    public GameObject menuBtnGameOver;
    public GameObject restartBtnGameOver;
    public GameObject btnPause;
    public GameObject btnChangeFire;
    public GameObject btnFire;
    public GameObject BtnZoom;
    public GameObject baarLife;
    public UILabel TentNumberLable;
    public UILabel TankNumberLable;
    public UILabel TowerNumberLable;
    public GameObject MachineGunParticleEffect;
    public GameObject aim_new;
    public GameObject RightMachineGunParticleEffect;
    public GameObject MissileParticleEffect;
    public GameObject MoreLevelsText;
    public GameObject sideparticles;
    public GameObject LoadingText;

    public UISlider LevelSlider;
    public GameObject camtargetjerkfree;

    /// <summary>
    /// Set only by menu or restart; while it is non-null, Update copies its progress into
    /// LevelSlider each frame.
    /// </summary>
    AsyncOperation LevelLoader;
    bool MachineGunFire;
    public GameObject ObjectiveText;
     /// <summary>
     /// One-shot latch, so the helicopter's AudioSource is switched on the first frame the rotor
     /// turns and never touched again here.
     /// </summary>
     bool  letAudioSourceBeEnabled=true;
    public bool EscapeAllowed;
    public bool visible;
    /// <summary>
    /// Counts finished waves, starting at zero, and is compared against Mission[missionNumber] to
    /// choose between another wave and mission complete.
    /// </summary>
    int waveNumber;

    /// <summary>
    /// Wave limits per mission; with missionNumber at 0 the limit is Mission[0] = 1, so one extra
    /// wave follows the first before the mission ends.
    /// </summary>
    static int[] Mission = { 1,3};
    static int missionNumber = 0;

    void Start()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        BBHeli = GameObject.Find("BBHelicopterApache");
        EscapeAllowed = true;
        visible = false;
        allWidgets.SetActive(false);
        ObjectiveText.SetActive(false);
        LoadingText.SetActive(false);
        aim_new.SetActive(false);
        BBHelicopterScript.fireMachineGun = false;
        RightMachineGunParticleEffect.SetActive(false);
        MachineGunParticleEffect.SetActive(false);
        sideparticles.SetActive(false);
        followCamera.GetComponent<RadarSystem>().enabled = false;

        AdsManager.SharedObject().HideBanner();
    }

    void Update()
    {
        
        
       
            if (LevelLoader != null)
            {
                
                print(LevelLoader.progress);
                LevelSlider.sliderValue = LevelLoader.progress;
              
              
            }
            // The rotor must be above 0.1 before the engine sound is enabled, so the audio starts
            // only once the helicopter is actually spinning up.
            if (letAudioSourceBeEnabled == true && BBHeli.GetComponent<BBHelicopterScript>().rotor_Velocity >0.1)
            {
                BBHeli.GetComponent<AudioSource>().enabled = true;
                letAudioSourceBeEnabled = false;
         
            }

        // Volume is forced back to 1 only while neither the pause nor the game-over group is
        // shown, which keeps pause's muting in place; with sound off it is zeroed every frame.
        if (GuiMethodsForMenu.SoundOn == true)
        {
            if (pauseGroup.activeSelf != true && gameOverGroup.activeSelf != true)
            {
                AudioListener.volume = 1;

            }
        }
        else
        {
            AudioListener.volume = 0;
        }

        // Rescanned every frame, so the labels and the wave check always reflect enemies that are
        // still active and tagged.
        enemies = GameObject.FindGameObjectsWithTag("destructible");
        otherEnemies = GameObject.FindGameObjectsWithTag("Tents");
        otherEnemies2 = GameObject.FindGameObjectsWithTag("tankdestructible");

        TankNumberLable.text = otherEnemies2.Length.ToString();
        TentNumberLable.text = otherEnemies.Length.ToString();
        TowerNumberLable.text = enemies.Length.ToString();
        // Worked trace: the first time all counts are zero, waveNumber 0 < 1, so it becomes 1 and
        // wave 2 is scheduled in 5 s. The next time all are zero, 1 < 1 fails and mission complete
        // is scheduled in 2 s.
        if (enemies.Length == 0 && otherEnemies2.Length == 0 && otherEnemies.Length == 0) // All Enemies Finished
        {
            // The follow camera is moved to the wave camera point and the cabin view is hidden, so
            // the transition is viewed from outside the cockpit.
            followCamera.GetComponent<NewSmoothFollow>().target = waveCameraMove.transform;
            BBHeli.GetComponent<zoom_and_target>().CameraCabin.SetActive(false);
            if (waveNumber < Mission[missionNumber])
            {
                waveNumber++;
                // Clearing start stops flight input and also blocks the Escape pause below until
                // startWave2 sets it again.
                BBHelicopterScript.start = false;
                BBHelicopterScript.fireMachineGun = false;
                RightMachineGunParticleEffect.SetActive(false);
                sideparticles.SetActive(false);
                MachineGunParticleEffect.SetActive(false);
                Wave2.SetActive(true);
                aim_new.SetActive(false);
                foreach (GameObject enemy in wave2Enemies)
                {
                    enemy.SetActive(true);

                }
                allWidgets.SetActive(false);
                followCamera.GetComponent<RadarSystem>().enabled = false;

                BBHelicopterScript.start = false;

                Invoke("startWave2", 5f);
            }
            else
            {
                Invoke("showMissionComplete", 2f);
            }
        }
        // Escape pauses or resumes only during play, when start is true and no end screen has
        // cleared EscapeAllowed; the visible flag decides which way it toggles.
        if (BBHelicopterScript.start == true && EscapeAllowed == true && Input.GetKeyDown(KeyCode.Escape))
        {
            if (visible == true)
            {
                resume();
            }
            else
            { 
                
              AdsManager.SharedObject().ShowBanner();
                AdsManager.SharedObject().ShowAdmobInterstitial();

                pause();
            }

        }
    }

    /// <summary>
    /// Freezes the game by setting timeScale to 0, which also stops Invoke timers. It hides all
    /// combat controls and firing effects, mutes audio, and disables the radar and aim overlay
    /// until resume reverses each step.
    /// </summary>
    void pause()
    {


        allWidgets.SetActive(false);
        BBHelicopterScript.fireMachineGun = false;
        RightMachineGunParticleEffect.SetActive(false);
        sideparticles.SetActive(false);
        MachineGunParticleEffect.SetActive(false);
        aim_new.SetActive(false);
        ObjectiveText.SetActive(false);

        pauseGroup.SetActive(true);

        AdsManager.SharedObject().ShowBanner();
        AdsManager.SharedObject().ShowAdmobInterstitial();

        AudioListener.volume = 0;
        cabinCamera.GetComponent<aimTargetTexture>().enabled = false;
        followCamera.GetComponent<RadarSystem>().enabled = false;
        // The cabin camera's radar is only switched off when that camera is active, mirroring the
        // same check in resume.
        if (cabinCamera.activeSelf  == true)
        {
            cabinCamera.GetComponent<RadarSystem>().enabled =false;
        }
        Time.timeScale = 0;
        visible = true;
        GameObject.Find("BBHelicopterApache").GetComponent<BBHelicopterScript>().ShowGUI = false;

    }

    /// <summary>
    /// Lets the helicopter script advance its weapon, then syncs the UI to the resulting fireType.
    /// Messile and Gun keep the follow camera and show their icon; any other value, including Bomb,
    /// switches to the downward camera with the grenade icon.
    /// </summary>
    void fireChange()
    {
        BBHeli.GetComponent<BBHelicopterScript>().fireChange();

        if (BBHeli.GetComponent<BBHelicopterScript>().fireType == "Messile")
        {
            downCamera.SetActive(false);
            followCamera.SetActive(true);
            missile.SetActive(true);
            grenade.SetActive(false);
            gunFire.SetActive(false);
        }
        else if (BBHeli.GetComponent<BBHelicopterScript>().fireType == "Gun")
        {
            downCamera.SetActive(false);
            followCamera.SetActive(true);
            missile.SetActive(false);
            grenade.SetActive(false);
            gunFire.SetActive(true);
        }
        else
        {
            downCamera.SetActive(true);
            followCamera.SetActive(false);
            missile.SetActive(false);
            grenade.SetActive(true);
            gunFire.SetActive(false);
        }
    }

    /// <summary>
    /// Missiles are sent to the helicopter object itself, and bombs are broadcast to it and its
    /// children. Anything else only raises the static machine-gun flag and leaves the particle
    /// effects alone, unlike fireMachinegunactivate.
    /// </summary>
    void fire()
    {

        if (BBHeli.GetComponent<BBHelicopterScript>().fireType == "Messile")
        {
            BBHeli.SendMessage("MUI_Shoot", SendMessageOptions.DontRequireReceiver);
        }
        else if (BBHeli.GetComponent<BBHelicopterScript>().fireType == "Bomb")
        {
            BBHeli.BroadcastMessage("MUI_Bomb", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            BBHelicopterScript.fireMachineGun = true;
        }

    }

    void changeCam()
    {

        BBHeli.GetComponent<zoom_and_target>().changeCam();

    }

    /// <summary>
    /// Begins the level: it spawns a camera target 5 units above the wave camera point, aims the
    /// follow camera at it, and after 3 s hands control over in startWave1.
    /// </summary>
    public void startHeli()
    {
        GameObject cameraTarget = Instantiate(camtargetjerkfree, new Vector3(waveCameraMove.transform.position.x, waveCameraMove.transform.position.y + 5, waveCameraMove.transform.position.z), waveCameraMove.transform.rotation) as GameObject;
        Wave1.SetActive(false);
        followCamera.GetComponent<NewSmoothFollow>().target = cameraTarget.transform;
        Invoke("startWave1", 3);
        BBHelicopterScript.lerpValue = 20;
        tapToStart.SetActive(false);
        LoadingText.SetActive(false);
        ObjectiveText.SetActive(true);
        aim_new.SetActive(false);
    }

    /// <summary>
    /// Undoes pause step by step: it restores volume only if sound is on, brings back controls and
    /// radar, and sets timeScale to 1. The crosshair is shown only when the cabin camera is off.
    /// </summary>
    void resume()
    {
        if (GuiMethodsForMenu.SoundOn == true)
            AudioListener.volume = 1;
     
        cabinCamera.GetComponent<aimTargetTexture>().enabled = true;
        pauseGroup.SetActive(false);
        allWidgets.SetActive(true);
        aim_new.SetActive(cabinCamera.activeSelf == false);
        AdsManager.SharedObject().HideBanner();

        AdsManager.SharedObject().HideAdmobInterstitial();

       
        followCamera.GetComponent<RadarSystem>().enabled = true;
        if (cabinCamera.activeSelf == true)
        {
           
            cabinCamera.GetComponent<RadarSystem>().enabled = true;
        }
        Time.timeScale = 1;
        visible = false;
        GameObject.Find("BBHelicopterApache").GetComponent<BBHelicopterScript>().ShowGUI = true;
    }

    /// <summary>
    /// Pausing the listener and showing the loading panels before LoadLevelAsync lets Update show
    /// progress on the slider while the menu scene loads.
    /// </summary>
    void menu()
    {
        AudioListener.pause = true;
        levelCompleteGroup.SetActive(false);
        Loading.SetActive(true);
        MoreLevelsText.SetActive(false);
        LoadingText.SetActive(true);

        gameOverGroup.SetActive(false);
        pauseGroup.SetActive(false);
        ObjectiveText.SetActive(false);
        LevelLoader = Application.LoadLevelAsync("DesertHeli 2(For Menu)");
    }
    /// <summary>
    /// Hides every ad type and every overlay before reloading the level scene asynchronously, the
    /// same way menu loads the menu scene.
    /// </summary>
    void restart()
    {
        AudioListener.pause = true;

        AdsManager.SharedObject().HideBanner();
        AdsManager.SharedObject().HideAdmobInterstitial();
        AdsManager.SharedObject().HideLeadboltInterstitial();
        AdsManager.SharedObject().HideHeyzapInterstitial();



        pauseGroup.SetActive(false);
        gameOverGroup.SetActive(false);
        levelCompleteGroup.SetActive(false);
        Loading.SetActive(true);
        MoreLevelsText.SetActive(false);
        LoadingText.SetActive(true);
        LevelLoader = Application.LoadLevelAsync("DesertHeli 1");
    }
    /// <summary>
    /// Closes the level. Clearing EscapeAllowed keeps Escape from pausing over this screen, and
    /// timeScale 0 with a paused, muted listener freezes play behind it.
    /// </summary>
    void showMissionComplete()
    {
        EscapeAllowed = false;
        levelCompleteGroup.SetActive(true);
        MoreLevelsText.SetActive(true);
        allWidgets.SetActive(false);
        AudioListener.pause = true;
        Time.timeScale = 0;
        AudioListener.volume = 0;
        AdsManager.SharedObject().ShowLeadboltInterstitial();
        AdsManager.SharedObject().ShowBanner();

        followCamera.GetComponent<RadarSystem>().enabled = false;
    }
    /// <summary>
    /// Only schedules the game-over screen 2 s later and hides the wave banner at once, so the
    /// crash or hit can still play out before the freeze.
    /// </summary>
    public void displayGameOver()
    {
        Invoke("gameover", 2f);
        Wave2.SetActive(false);

    }
    /// <summary>
    /// Ends play like showMissionComplete, with timeScale at 0 and Escape disabled, but shows the
    /// game-over group and a different interstitial.
    /// </summary>
    void gameover()
    {
        AdsManager.SharedObject().ShowBanner();
        AdsManager.SharedObject().ShowHeyzapInterstitial();

        Time.timeScale = 0;
        followCamera.GetComponent<RadarSystem>().enabled = false;
        EscapeAllowed = false;
        gameOverGroup.SetActive(true);
        allWidgets.SetActive(false);
        aim_new.SetActive(false);
        Wave2.SetActive(false);
    }

    /// <summary>
    /// Runs 5 s after the wave transition: it arms each wave-2 enemy's weapon, gives control back
    /// by setting start, and points the camera back at the helicopter.
    /// </summary>
    void startWave2()
    {
        foreach (GameObject enemy in wave2Enemies)
        {
            enemy.GetComponentInChildren<enemyWeapon>().enabled = true;

        }
        Wave2.SetActive(false);
        BBHelicopterScript.fireMachineGun = false;
        RightMachineGunParticleEffect.SetActive(false);
        sideparticles.SetActive(false);
        ObjectiveText.SetActive(false);

        BBHelicopterScript.start = true;
        followCamera.GetComponent<NewSmoothFollow>().target = BBHeli.transform;
        followCamera.GetComponent<RadarSystem>().enabled = true;
        aim_new.SetActive(true);
        allWidgets.SetActive(true);
    }

    /// <summary>
    /// Runs 3 s after startHeli. The crosshair is shown now and again 0.1 s later through
    /// startwave2waitCrossHair.
    /// </summary>
    void startWave1()
    {
                
        Wave1.SetActive(false);
        ObjectiveText.SetActive(false);
        
        BBHelicopterScript.start = true;
      
        followCamera.GetComponent<NewSmoothFollow>().target = BBHeli.transform;
        allWidgets.SetActive(true);
        followCamera.GetComponent<RadarSystem>().enabled = true;
        Invoke("startwave2waitCrossHair", 0.1f);
        aim_new.SetActive(true);
    }

    /// <summary>
    /// Paired with fireMachinegundeactivate: they switch the static firing flag and all three gun
    /// particle objects together.
    /// </summary>
    void fireMachinegunactivate()
    {
        BBHelicopterScript.fireMachineGun = true;
        MachineGunParticleEffect.SetActive(true);
        RightMachineGunParticleEffect.SetActive(true);
        sideparticles.SetActive(true);
    }

    void fireMachinegundeactivate()
    {
        BBHelicopterScript.fireMachineGun = false;
        MachineGunParticleEffect.SetActive(false);
        RightMachineGunParticleEffect.SetActive(false);
        sideparticles.SetActive(false);
    }

    void startwave2waitCrossHair()
    { 
        aim_new.SetActive(true);
    }


    /// <summary>
    /// While the level-complete group is shown, draws a label from custom style 12 of labelColor.
    /// On a 1280x720 screen the rect is (426, 120, 512, 90), since width/3 uses integer division.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = labelColor;
        if (levelCompleteGroup.activeSelf == true)
        {
            
            GUI.Label(new Rect(Screen.width / 3, Screen.height / 6, Screen.width / 2.5f, Screen.height / 8), "More Levels Are Comming Soon...", labelColor.customStyles[12]);
        }
    }

    public GUISkin labelColor;

}
