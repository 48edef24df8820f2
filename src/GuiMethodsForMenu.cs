/*
 * Runs the main menu: it loads the sound setting, keeps the sound buttons in step with it, opens
 * and closes the help and quit dialogs, and starts the level scene with a progress slider. SoundOn
 * is static and saved in PlayerPrefs under "sound", so the in-game GuiMethods reads the same
 * value. The menu helicopter is shown with its rotor held at a fixed speed so its engine sound
 * plays behind the menu.
 */
using UnityEngine;

public class GuiMethodsForMenu : MonoBehaviour
{
    public static bool SoundOn = true;
    public GameObject btnSoundOn;
    public GameObject btnSoundOff;
    public GameObject HelpDialog;
    public GameObject QuitMenu;
    public GameObject AllControls;
    public GameObject heli;
    public GameObject Loading;
    public GameObject cameraFollow;
    public GameObject LoadingText;
    public UISlider LevelSlider;
    AsyncOperation LevelLoader;

    void Awake()
    {
        // A missing key counts as sound on and is written as 1, so later runs find it; any stored
        // value other than 1 means off.
        if (PlayerPrefs.HasKey("sound"))
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                SoundOn = true;
            }
            else
                SoundOn = false;
        }
        else
        {
            PlayerPrefs.SetInt("sound", 1);
            SoundOn = true;
        }
    }
    // Use this for initialization
    void Start()
    {
        // Uses the string overload of AddComponent to give the menu's follow camera an
        // AudioListener at startup.
        cameraFollow.AddComponent("AudioListener");
        Loading.SetActive(false);
        LoadingText.SetActive(false);
        AudioListener.pause = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (LevelLoader != null)
        {

            print(LevelLoader.progress);
            LevelSlider.sliderValue = LevelLoader.progress;

        }
        // The rotor speed is overwritten every frame, so the check below always passes and the
        // engine sound is enabled once, on the first frame, while the AudioSource is still
        // disabled.
        heli.GetComponent<BBHelicopterScript>().rotor_Velocity = 0.5628119f;
        if (heli.GetComponent<AudioSource>().enabled == false && heli.GetComponent<BBHelicopterScript>().rotor_Velocity > 0.1)
        {
            heli.GetComponent<AudioSource>().enabled = true;
            if (SoundOn == true)
            {
                AudioListener.volume = 1f;
            }
            else
            {
                AudioListener.volume = 0f;

            }
        }
        // Swaps the on/off buttons only when the visible one disagrees with SoundOn, so SetActive
        // is not called every frame.
        if (SoundOn == true)
        {
            if (btnSoundOn.activeSelf == false)
            {
                btnSoundOn.SetActive(true);
                btnSoundOff.SetActive(false);
            }
        }
        else
        {
            if (btnSoundOn.activeSelf == true)
            {
                btnSoundOn.SetActive(false);
                btnSoundOff.SetActive(true);
            }

        }
        // Escape closes whichever dialog is open, the quit menu first and then help; with neither
        // open it opens the quit menu.
        if (Input.GetKeyDown(KeyCode.Escape)) // For Back Key
        {
            if (QuitMenu.activeSelf == true)
            {
                 QuitNo();
            }
            else if (HelpDialog.activeSelf == true)
            {
                hideHelp();
            }
            else
            {
                Quit();
            }
        }
    }

    /// <summary>
    /// Flips SoundOn, applies it to the listener at once and saves it, so both scenes and later
    /// runs see the change.
    /// </summary>
    void soundOnOff()
    {
        if (SoundOn == true)
        {
            SoundOn = false;
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("sound", 0);
        }
        else
        {
            SoundOn = true;
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("sound", 1);
        }
    }

    void Quit()
    {
        AudioListener.volume = 0;
         QuitMenu.SetActive(true);
        AllControls.SetActive(false);
    }
    void Help()
    {

        AudioListener.volume = 0;
        AdsManager.SharedObject().HideBanner();
        AdsManager.SharedObject().HideChartboostInterstitial();


        HelpDialog.SetActive(true);
        AllControls.SetActive(false);

    }




    void QuitYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Volume is restored only if sound is on, because Quit muted it unconditionally.
    /// </summary>
    void QuitNo()
    {
        if (SoundOn == true)
        {
            AudioListener.volume = 1;
        }
        QuitMenu.SetActive(false);
        AllControls.SetActive(true);
    }
    void More()
    {
         Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
       
    }
    void Share()
    {
        SocialNetworks.ShareURL("Gunship Military Counter Phase",
    "https://play.google.com/store/apps/details?id=com.example.gunship.military.counter.phase");
    }
    /// <summary>
    /// Mutes and hides ads and controls before starting the async load of the level scene; Update
    /// then feeds the slider from LevelLoader.
    /// </summary>
    void Play()
    {

        AudioListener.pause = true;
        AdsManager.SharedObject().HideBanner();
        AdsManager.SharedObject().HideChartboostInterstitial();
        AudioListener.volume = 0;
          Loading.SetActive(true);
        LoadingText.SetActive(true);
        AllControls.SetActive(false);
        LevelLoader = Application.LoadLevelAsync("DesertHeli 1");
        
    }

    void hideHelp()
    {
         AdsManager.SharedObject().ShowBanner();
        if (SoundOn == true)
        {
            AudioListener.volume = 1;
        }

        HelpDialog.SetActive(false);
        AllControls.SetActive(true);

    }
}
