/*
 * Sets up the battle-stage background from the main stage number read off the GameObject tagged
 * "Global". It picks a palette at start, switches on weather effects two seconds in, and enlarges
 * the stopCare colliders when a given outfit slot is equipped. On stage 40 it also changes colours
 * on a timer. ChangeDays holds both palettes and is shared by Start and the two timed callbacks,
 * so editing a colour there changes it both at start and during stage 40's timed changes.
 */
using UnityEngine;

public class BackGroundStageControl : MonoBehaviour
{
    GameObject global;
    GameObject canvas;
    public GameObject groupSky;
    public GameObject neck;
    public GameObject neck1;
    public GameObject bigTree;
    public GameObject bough1;
    public GameObject bough2;
    public GameObject backTree1;
    public GameObject backTree2;
    public GameObject fence1;
    public GameObject fence2;
    public GameObject dustStorm;
    public GameObject rain;
    public GameObject wind;
    public GameObject dark;
    public GameObject stopCare;
    int days;

    void Start()
    {
        global = GameObject.FindGameObjectWithTag("Global");
        // Remainder 0 applies palette 1 and remainder 2 applies palette 0; remainder 1, as on
        // stage 40, keeps the authored colours. For example, stage 30 gives 0 and stage 20 gives
        // 2.
        switch (global.GetComponent<GlobalControl>().mainStage % 3)
        {
            case 0:
                ChangeDays(1);
                break;
            case 2:
                ChangeDays(0);
                break;
        }
        // Weather starts two seconds after Start, and ControlWeather reads the stage again at that
        // moment.
        Invoke("ControlWeather", 2f);

        // Slot 4 of ListOutfitEquiped decides this, and every BoxCollider2D on stopCare, not only
        // the first, gets the size 1.33 by 1.6.
        if (global.GetComponent<GlobalControl>().ListOutfitEquiped[4])
        {
            foreach (BoxCollider2D child in stopCare.GetComponents<BoxCollider2D>())
            {
                child.size = new Vector2(1.33f, 1.6f);
            }
        }

        // Only stage 40 changes colours over time: authored colours at start, palette 0 after 300
        // seconds, palette 1 after 600.
        if (global.GetComponent<GlobalControl>().mainStage == 40)
        {
            Invoke("ChangeAfternoon", 300f);
        }
    }

    /// <summary>
    /// The next step is scheduled from here, so the evening change comes 300 seconds after this
    /// one, not 300 seconds after start.
    /// </summary>
    void ChangeAfternoon()
    {
        ChangeDays(0);
        Invoke("ChangeEvening", 300f);
    }

    void ChangeEvening()
    {
        ChangeDays(1);
    }

    /// <summary>
    /// Value 0 tints the sky group and trees bright; 1 tints them dark and also greys the fences
    /// and necks; any other value changes nothing.
    /// </summary>
    void ChangeDays(int i)
    {
        switch (i)
        {
            // Fences and necks are not reset here, so once case 1 has greyed them they stay grey
            // after a later switch to 0.
            case 0:
                // Every active SpriteRenderer on groupSky and its children at any depth gets the
                // colour, so sky pieces added under it are tinted without new fields.
                foreach (SpriteRenderer child in groupSky.GetComponentsInChildren<SpriteRenderer>())
                {
                    child.color = new Color(0.95f, 1f, 0.7f);
                }
                bigTree.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0f);
                bough1.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0f);
                bough2.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0f);
                backTree1.GetComponent<SpriteRenderer>().color = new Color(0.85f, 1f, 0.5f);
                backTree2.GetComponent<SpriteRenderer>().color = new Color(0.85f, 1f, 0.5f);
                break;
            case 1:
                foreach (SpriteRenderer child in groupSky.GetComponentsInChildren<SpriteRenderer>())
                {
                    child.color = new Color(0.1f, 0.15f, 0.25f);
                }
                bigTree.GetComponent<SpriteRenderer>().color = new Color(0.35f, 0.5f, 0.1f);
                bough1.GetComponent<SpriteRenderer>().color = new Color(0.35f, 0.5f, 0.1f);
                bough2.GetComponent<SpriteRenderer>().color = new Color(0.35f, 0.5f, 0.1f);
                backTree1.GetComponent<SpriteRenderer>().color = new Color(0.05f, 0.1f, 0f);
                backTree2.GetComponent<SpriteRenderer>().color = new Color(0.05f, 0.1f, 0f);
                fence1.GetComponent<SpriteRenderer>().color = new Color(0.65f, 0.65f, 0.65f);
                fence2.GetComponent<SpriteRenderer>().color = new Color(0.65f, 0.65f, 0.65f);
                neck.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);
                neck1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);
                break;
        }
    }

    /// <summary>
    /// Picks weather by exact stage number. Stages with no case (1 to 7, 11, 13, 20, 25, 30, 34, 38
    /// and 40) run without weather, and nine stages (18, 21, 23, 24, 26, 27, 32, 36 and 39) enable
    /// two effects at once.
    /// </summary>
    void ControlWeather()
    {
        switch (global.GetComponent<GlobalControl>().mainStage)
        {
            case 8:
                wind.SetActive(true);
                // lvWind takes 0.5, 1 or 1.5 across stages; 1.5 appears only on stage 35.
                wind.GetComponent<WeatherWindControl>().lvWind = 0.5f;
                break;
            case 9:
                dark.SetActive(true);
                // lvDark is 4 on this stage and 7 on every other stage that enables dark.
                dark.GetComponent<DarkControl>().lvDark = 4;
                break;
            case 10:
                rain.SetActive(true);
                // lvRain takes 3, 4, 6 or 500 across stages; 500 appears only on stages 18 and 23.
                rain.GetComponent<RainControl>().lvRain = 6;
                break;
            case 12:
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1f;
                break;
            case 14:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 3;
                break;
            case 15:
                // dustStorm is only switched on; no level is set for it.
                dustStorm.SetActive(true);
                break;
            case 16:
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1f;
                break;
            case 17:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 4;
                break;
            case 18:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 500;
                dark.SetActive(true);
                dark.GetComponent<DarkControl>().lvDark = 7;
                break;
            case 19:
                dustStorm.SetActive(true);
                break;
            case 21:
                dark.SetActive(true);
                dark.GetComponent<DarkControl>().lvDark = 7;
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 0.5f;
                break;
            case 22:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 3;
                break;
            case 23:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 500;
                dustStorm.SetActive(true);
                break;
            case 24:
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1f;
                dustStorm.SetActive(true);
                break;
            case 26:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 4;
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1f;
                break;
            case 27:
                dark.SetActive(true);
                dark.GetComponent<DarkControl>().lvDark = 7;
                dustStorm.SetActive(true);
                break;
            case 28:
                dustStorm.SetActive(true);
                break;
            case 29:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 3;
                break;
            case 31:
                dustStorm.SetActive(true);
                break;
            case 32:
                dustStorm.SetActive(true);
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1f;
                break;
            case 33:
                dark.SetActive(true);
                dark.GetComponent<DarkControl>().lvDark = 7;
                break;
            case 35:
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1.5f;
                break;
            case 36:
                rain.SetActive(true);
                rain.GetComponent<RainControl>().lvRain = 4;
                dark.SetActive(true);
                dark.GetComponent<DarkControl>().lvDark = 7;
                break;
            case 37:
                dustStorm.SetActive(true);
                break;
            case 39:
                wind.SetActive(true);
                wind.GetComponent<WeatherWindControl>().lvWind = 1f;
                dark.SetActive(true);
                dark.GetComponent<DarkControl>().lvDark = 7;
                break;
        }
    }
}
