/*
 * Tints the training-stage background and shows props according to training ids read from the
 * GameObject tagged "Global". Plant training ids 16 to 23 get the same dark palette that
 * BackGroundStageControl applies as palette 1, here including sky4, backTree1 and fence1. Other
 * ids keep the authored colours.
 */
using UnityEngine;

public class BackGroundTrainingControl : MonoBehaviour
{
    GameObject global;
    public GameObject sky;
    public GameObject sky1;
    public GameObject sky2;
    public GameObject sky3;
    public GameObject sky4;
    public GameObject bigTree;
    public GameObject backTree;
    public GameObject backTree1;
    public GameObject fence;
    public GameObject fence1;
    public GameObject boxLeft;
    public GameObject Rope;

    void Start()
    {
        global = GameObject.FindGameObjectWithTag("Global");

        // Both bounds are strict, so ids 15 and 24 keep the authored colours.
        if(global.GetComponent<GlobalControl>().IDPlantTraining > 15 && global.GetComponent<GlobalControl>().IDPlantTraining < 24)
        {
            sky.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
            sky1.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
            sky2.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
            sky3.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
            sky4.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.15f, 0.25f);
            bigTree.GetComponent<SpriteRenderer>().color = new Color(0.35f, 0.5f, 0.1f);
            backTree.GetComponent<SpriteRenderer>().color = new Color(0.05f, 0.1f, 0f);
            backTree1.GetComponent<SpriteRenderer>().color = new Color(0.05f, 0.1f, 0f);
            fence.GetComponent<SpriteRenderer>().color = new Color(0.65f, 0.65f, 0.65f);
            fence1.GetComponent<SpriteRenderer>().color = new Color(0.65f, 0.65f, 0.65f);
        }

        // Stage 2 shows boxLeft, stage 4 shows Rope and leaves boxLeft as authored, and any other
        // stage hides boxLeft; nothing here ever hides Rope.
        if(global.GetComponent<GlobalControl>().IDTrainingStage == 2)
        {
            boxLeft.SetActive(true);
        }else if(global.GetComponent<GlobalControl>().IDTrainingStage == 4)
        {
            Rope.SetActive(true);
        }else boxLeft.SetActive(false);
    }
}
