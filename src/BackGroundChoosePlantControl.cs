/*
 * Builds the background for the plant-choosing screen of a main stage. It tints the sky, tree,
 * neck and fence sprites by stage number and, one second after start, spawns that stage's zombie
 * line-up at fixed positions. The GameObject tagged "Global" supplies mainStage, which drives both
 * the palette and the line-up. CreateZombieControl turns the stage into prefab indices, and
 * DelayCreateZombie places each index at the position of the same slot. The line-up is computed in
 * Start before the delayed spawn is scheduled, so DelayCreateZombie reads the stage's array rather
 * than the seven zeros of the field initializer.
 */
using UnityEngine;

public class BackGroundChoosePlantControl : MonoBehaviour
{
    GameObject global;

    public GameObject sky;
    public GameObject sky1;
    public GameObject sky2;
    public GameObject sky3;
    public GameObject neck;
    public GameObject neck1;
    public GameObject bigTree;
    public GameObject backTree;
    public GameObject fence;

    public GameObject groupZombie;
    /// <summary>
    /// Prefab table indexed by the values CreateZombieControl returns; index 0 is also what every
    /// slot of a stage without a case falls back to.
    /// </summary>
    public GameObject[] listZombiePrefab = new GameObject[18];
    /// <summary>
    /// One prefab index per spawn slot; Start replaces it with the current stage's array, so its
    /// length, from 2 to 7, sets how many zombies appear.
    /// </summary>
    int[] listZombie = new int[7];
    /// <summary>
    /// Spawn slot i uses listPos[i], so this needs at least as many entries as the longest line-up,
    /// which has seven.
    /// </summary>
    public Transform[] listPos = new Transform[7];

    void Start()
    {
        global = GameObject.FindGameObjectWithTag("Global");
        // Must run before the Invoke below, because DelayCreateZombie reads this array one second
        // later.
        listZombie = CreateZombieControl(global.GetComponent<GlobalControl>().mainStage);
        Invoke("DelayCreateZombie", 1f);

        // Stage number modulo 3 picks the palette: remainder 0 gives the dark set, 2 gives the
        // bright set, and 1 matches no case, so the sprites keep their scene colours. For example,
        // stage 9 gives 0 and stage 11 gives 2.
        switch (global.GetComponent<GlobalControl>().mainStage % 3)
        {
            // Same colours as ChangeDays(1) in BackGroundStageControl; this is the only case here
            // that also tints the neck and fence sprites.
            case 0:
                sky.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
                sky1.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
                sky2.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
                sky3.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
                neck.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);
                neck1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);
                bigTree.GetComponent<SpriteRenderer>().color = new Color(0.35f, 0.5f, 0.1f);
                backTree.GetComponent<SpriteRenderer>().color = new Color(0.05f, 0.1f, 0f);
                fence.GetComponent<SpriteRenderer>().color = new Color(0.65f, 0.65f, 0.65f);
                break;
            // Matches ChangeDays(0) in BackGroundStageControl; neck and fence keep their authored
            // colours.
            case 2:
                sky.GetComponent<SpriteRenderer>().color = new Color(0.95f, 1f, 0.7f);
                sky1.GetComponent<SpriteRenderer>().color = new Color(0.95f, 1f, 0.7f);
                sky2.GetComponent<SpriteRenderer>().color = new Color(0.95f, 1f, 0.7f);
                sky3.GetComponent<SpriteRenderer>().color = new Color(0.95f, 1f, 0.7f);
                bigTree.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0f);
                backTree.GetComponent<SpriteRenderer>().color = new Color(0.85f, 1f, 0.5f);
                break;
        }
    }

    void DelayCreateZombie()
    {
        // Runs once per entry of the line-up, so a stage with two entries fills only the first two
        // slots.
        for (int i = 0; i < listZombie.Length; i++)
        {
            // The array value picks the prefab and the loop index picks the position, so slot
            // order in CreateZombieControl decides where each kind stands.
            GameObject newZombie = Instantiate(listZombiePrefab[listZombie[i]], listPos[i].position, transform.rotation);
            newZombie.transform.SetParent(groupZombie.transform);
            newZombie.GetComponent<ZombiesControl>().render.SetActive(false);
            // Stage 40 has no case in CreateZombieControl, so it gets seven zombies of prefab 0,
            // each with effectStupid switched on here.
            if (global.GetComponent<GlobalControl>().mainStage == 40)
            {
                newZombie.GetComponent<ZombiesControl>().effectStupid.SetActive(true);
            }
        }
    }

    /// <summary>
    /// lv is the main stage number. Every value must stay below the length of listZombiePrefab
    /// (18); the highest index used is 17. CreateZombie brings the same line-up into the battle.
    /// </summary>
    public static int[] CreateZombieControl(int lv)
    {
        // Any stage without a case, including 0, 40 and negatives, returns this seven-zero array,
        // which yields seven copies of prefab 0.
        int[] listZombie = new int[7];
        // Array length grows with the stage: 2 at stage 1, one more per stage up to 6 at stage 5,
        // and 7 from stage 16 on, with stage 12 dropping back to 5.
        switch (lv)
        {
            case 1:
                listZombie = new int[2] { 0, 0 };
                break;
            case 2:
                listZombie = new int[3] { 1, 0, 0 };
                break;
            case 3:
                listZombie = new int[4] { 1, 2, 0, 0 };
                break;
            case 4:
                listZombie = new int[5] { 1, 2, 3, 0, 0 };
                break;
            case 5:
                listZombie = new int[6] { 1, 3, 0, 2, 4, 0 };
                break;
            case 6:
                listZombie = new int[6] { 1, 0, 0, 1, 4, 0 };
                break;
            case 7:
                listZombie = new int[6] { 1, 3, 0, 2, 5, 0 };
                break;
            case 8:
                listZombie = new int[6] { 0, 3, 0, 4, 5, 0 };
                break;
            case 9:
                listZombie = new int[6] { 6, 3, 0, 4, 1, 2 };
                break;
            case 10:
                listZombie = new int[6] { 0, 1, 0, 6, 4, 4 };
                break;
            case 11:
                listZombie = new int[6] { 3, 1, 0, 3, 5, 7 };
                break;
            case 12:
                listZombie = new int[5] { 6, 1, 0, 8, 2 };
                break;
            case 13:
                listZombie = new int[6] { 1, 7, 3, 0, 6, 8 };
                break;
            case 14:
                listZombie = new int[6] { 1, 2, 2, 0, 4, 2 };
                break;
            case 15:
                listZombie = new int[6] { 1, 0, 5, 7, 8, 9 };
                break;
            case 16:
                listZombie = new int[7] { 0, 1, 6, 7, 4, 9, 2 };
                break;
            case 17:
                listZombie = new int[7] { 0, 1, 3, 10, 9, 2, 2 };
                break;
            case 18:
                listZombie = new int[7] { 0, 1, 7, 9, 8, 2, 10 };
                break;
            case 19:
                listZombie = new int[7] { 3, 1, 2, 5, 6, 0, 11 };
                break;
            case 20:
                listZombie = new int[7] { 3, 4, 0, 1, 11, 8, 10 };
                break;
            case 21:
                listZombie = new int[7] { 0, 9, 7, 2, 8, 12, 2 };
                break;
            case 22:
                listZombie = new int[7] { 6, 3, 10, 1, 0, 12, 11 };
                break;
            case 23:
                listZombie = new int[7] { 7, 0, 13, 12, 2, 8, 5 };
                break;
            case 24:
                listZombie = new int[7] { 1, 13, 4, 8, 3, 2, 11 };
                break;
            case 25:
                listZombie = new int[7] { 0, 9, 6, 1, 2, 14, 10 };
                break;
            case 26:
                listZombie = new int[7] { 12, 5, 1, 7, 3, 14, 2 };
                break;
            case 27:
                listZombie = new int[7] { 13, 1, 1, 10, 4, 14, 0 };
                break;
            case 28:
                listZombie = new int[7] { 2, 6, 3, 1, 0, 15, 11 };
                break;
            case 29:
                listZombie = new int[7] { 5, 2, 9, 7, 13, 15, 1 };
                break;
            case 30:
                listZombie = new int[7] { 1, 0, 2, 8, 0, 15, 14 };
                break;
            case 31:
                listZombie = new int[7] { 3, 11, 1, 8, 4, 12, 16 };
                break;
            case 32:
                listZombie = new int[7] { 0, 10, 2, 6, 16, 15, 14 };
                break;
            case 33:
                listZombie = new int[7] { 1, 12, 9, 2, 8, 15, 15 };
                break;
            case 34:
                listZombie = new int[7] { 3, 17, 1, 0, 2, 7, 14 };
                break;
            case 35:
                listZombie = new int[7] { 6, 2, 17, 4, 10, 13, 5 };
                break;
            case 36:
                listZombie = new int[7] { 3, 2, 9, 8, 17, 11, 16 };
                break;
            case 37:
                listZombie = new int[7] { 7, 1, 12, 10, 2, 14, 13 };
                break;
            case 38:
                listZombie = new int[7] { 9, 16, 1, 17, 5, 15, 2 };
                break;
            case 39:
                listZombie = new int[7] { 6, 17, 4, 3, 2, 15, 8 };
                break;
        }
        // Returns a new array on each call, so a caller can keep or change it without affecting
        // later calls.
        return listZombie;
    }

}
