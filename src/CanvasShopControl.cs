/*
 * Runs a shop screen that sells 24 items against the gold total held on the object tagged
 * "Global", whose GlobalControl component owns both the gold and what the player owns. Start
 * restyles the buttons of things already owned or maxed out, then the player picks an item
 * (BuyItem), confirms or cancels (YesBuy or NoBuy), and Update animates the gold label down to the
 * new total. IDItemBuying carries the chosen item from BuyItem to YesBuy. Back saves the data with
 * WriteJson and loads the "ChoosePlant" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasShopControl : MonoBehaviour
{
    GameObject global;
    public GameObject[] listDetailBoard = new GameObject[3];
    public string[] listNameItem = new string[24];
    /// <summary>
    /// Prices by item ID, matched index for index with listNameItem and listSpriteItem. IDs 0-4 are
    /// plain stock, 5-8 the four defensive items capped at 5 each, 9-15 the seven plant unlocks,
    /// and 16-23 the eight outfits.
    /// </summary>
    int[] listPriceItem = new int[] { 500, 300, 3500, 500, 150, 15, 150, 100, 175, 500, 1000, 2000, 3000, 2500, 2000, 1500, 6000, 2000, 4000, 6000, 2000, 4000, 4000, 4000 };
    public Sprite[] listSpriteItem = new Sprite[24];
    public GameObject onePlus;
    public Button[] listButtonOutfit = new Button[8];
    public Button[] listButtonDefensiveItem = new Button[4];
    public Button[] listButtonPlantUnlock = new Button[7];
    public GameObject mainPanel;
    public Text gold;
    public GameObject questionBoard;
    public Text textQuestionBoard;
    public AudioClip[] listAudio = new AudioClip[5];
    bool isPaying = false;
    /// <summary>
    /// Target and current values of the gold label's count-down. They are floats so Update can
    /// shrink curGold by fractions each frame.
    /// </summary>
    float goldRemaining;
    float curGold;
    public GameObject mask;
    int IDItemBuying;
    AudioSource au;

    void Start()
    {
        global = GameObject.FindGameObjectWithTag("Global");
        au = GetComponent<AudioSource>();
        // Only the assigned clip is cleared, so background music stays off, but the PlayOneShot
        // effects used below still sound.
        if (global.GetComponent<GlobalControl>().musicOn == false)
        {
            au.clip = null;
        }
        gold.text = "" + global.GetComponent<GlobalControl>().gold;
        // Owned items are restyled here because the buttons start out clickable in the scene. The
        // store indices match the ones YesBuy writes, for example a true ListPlantUnlock[26] marks
        // listButtonPlantUnlock[1].
        for (int i = 0; i < 8; i++)
        {
            if (global.GetComponent<GlobalControl>().ListOutfitEquiped[i] == true)
            {
                ChangeButton(listButtonOutfit[i], 1);
            }
        }
        if (global.GetComponent<GlobalControl>().rock == 5)
        {
            ChangeButton(listButtonDefensiveItem[0], 0);
        }
        if (global.GetComponent<GlobalControl>().bomb == 5)
        {
            ChangeButton(listButtonDefensiveItem[1], 0);
        }
        if (global.GetComponent<GlobalControl>().waterBottle == 5)
        {
            ChangeButton(listButtonDefensiveItem[2], 0);
        }
        if (global.GetComponent<GlobalControl>().nutrition == 5)
        {
            ChangeButton(listButtonDefensiveItem[3], 0);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[13] == true)
        {
            ChangeButton(listButtonPlantUnlock[0], 2);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[26] == true)
        {
            ChangeButton(listButtonPlantUnlock[1], 2);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[37] == true)
        {
            ChangeButton(listButtonPlantUnlock[2], 2);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[38] == true)
        {
            ChangeButton(listButtonPlantUnlock[3], 2);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[39] == true)
        {
            ChangeButton(listButtonPlantUnlock[4], 2);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[45] == true)
        {
            ChangeButton(listButtonPlantUnlock[5], 2);
        }
        if (global.GetComponent<GlobalControl>().ListPlantUnlock[46] == true)
        {
            ChangeButton(listButtonPlantUnlock[6], 2);
        }
        // Opens on the first tab. This also plays the tab click sound when the screen opens.
        LoadDetailBoard(0);
    }

    void Update()
    {
        if (isPaying == true)
        {
            if (curGold > goldRemaining + 1)
            {
                // The step is proportional to the distance left, which gives an ease-out, and the
                // +5 keeps the last stretch from crawling. For example, curGold 1000,
                // goldRemaining 500 and deltaTime 0.02 give a step of 0.02*5*505 = 50.5, so the
                // label reads 949.
                curGold -= Time.deltaTime * 5 * (curGold - goldRemaining + 5);
                gold.text = "" + (int)curGold;
            }
            else
            {
                // The label reaches the gold total written by YesBuy. isPaying stays true until
                // then, so BuyItem ignores clicks meanwhile.
                gold.text = "" + (int)goldRemaining;
                isPaying = false;
            }
        }
    }

    public void BuyItem(int IDItem)
    {
        if (isPaying == false)
        {
            // The comparison is strict, so gold exactly equal to the price is refused. With 500
            // gold, item 0 (price 500) shows "Not Enough Gold".
            if (global.GetComponent<GlobalControl>().gold > listPriceItem[IDItem])
            {
                questionBoard.SetActive(true);
                mainPanel.SetActive(true);
                // YesBuy reads this ID later, after the player confirms in the question board.
                IDItemBuying = IDItem;
                // IDs 9-15 are the plant unlocks, so they get "unlock" wording. Every other ID
                // gets "buy".
                if (IDItem < 9 || IDItem > 15)
                {
                    textQuestionBoard.text = "You definitely want to buy " + listNameItem[IDItem];
                }
                else
                {
                    textQuestionBoard.text = "You definitely want to unlock " + listNameItem[IDItem];
                }
                au.PlayOneShot(listAudio[0], 1);
            }
            else
            {
                // A copy of the onePlus prefab appears as a text-only notice beside the gold
                // label. Its Image is hidden and it is parented to this canvas so that it renders
                // in the UI.
                GameObject tmp = Instantiate(onePlus, new Vector2(gold.transform.position.x + 70, gold.transform.position.y - 70), Quaternion.identity);
                tmp.GetComponentInChildren<Text>().text = "Not Enough Gold";
                tmp.GetComponentInChildren<Image>().enabled = false;
                tmp.transform.SetParent(transform);
                au.PlayOneShot(listAudio[2], 1);
            }
        }
    }

    public void YesBuy()
    {
        // Setting isPaying first starts Update's count-down and blocks BuyItem until the
        // count-down finishes.
        isPaying = true;
        // Both values come from the gold before it is lowered. The count-down then runs from the
        // old total to the new one.
        goldRemaining = global.GetComponent<GlobalControl>().gold - listPriceItem[IDItemBuying];
        curGold = global.GetComponent<GlobalControl>().gold;
        // The price is paid with the item, so leaving before the count-down ends saves both.
        global.GetComponent<GlobalControl>().gold = (int)goldRemaining;

        // The onePlus copy shows the bought item's sprite, offset differently from the "Not Enough
        // Gold" notice.
        GameObject tmp = Instantiate(onePlus, new Vector2(gold.transform.position.x + 30, gold.transform.position.y - 70), Quaternion.identity);
        tmp.GetComponentInChildren<Image>().sprite = listSpriteItem[IDItemBuying];
        tmp.transform.SetParent(transform);
        questionBoard.SetActive(false);
        mainPanel.SetActive(false);
        switch (IDItemBuying)
        {
            case 0:
                global.GetComponent<GlobalControl>().award += 1;
                break;
            case 1:
                global.GetComponent<GlobalControl>().fertilizer += 1;
                break;
            case 2:
                global.GetComponent<GlobalControl>().growUpDrug += 1;
                break;
            case 3:
                global.GetComponent<GlobalControl>().medicine += 1;
                break;
            case 4:
                global.GetComponent<GlobalControl>().cafe += 1;
                break;
            case 5:
                global.GetComponent<GlobalControl>().rock += 1;
                // Reaching the cap of 5 disables the button, matching the check in Start. The same
                // rule applies to the other three defensive items.
                if (global.GetComponent<GlobalControl>().rock == 5)
                {
                    ChangeButton(listButtonDefensiveItem[0], 0);
                }
                break;
            case 6:
                global.GetComponent<GlobalControl>().bomb += 1;
                if (global.GetComponent<GlobalControl>().bomb == 5)
                {
                    ChangeButton(listButtonDefensiveItem[1], 0);
                }
                break;
            case 7:
                global.GetComponent<GlobalControl>().waterBottle += 1;
                if (global.GetComponent<GlobalControl>().waterBottle == 5)
                {
                    ChangeButton(listButtonDefensiveItem[2], 0);
                }
                break;
            case 8:
                global.GetComponent<GlobalControl>().nutrition += 1;
                if (global.GetComponent<GlobalControl>().nutrition == 5)
                {
                    ChangeButton(listButtonDefensiveItem[3], 0);
                }
                break;
            case 9:
                // Each unlock ID from 9 to 15 writes a fixed ListPlantUnlock index (13, 26, 37,
                // 38, 39, 45, 46) and marks the matching button 0-6.
                global.GetComponent<GlobalControl>().ListPlantUnlock[13] = true;
                ChangeButton(listButtonPlantUnlock[0], 2);
                break;
            case 10:
                global.GetComponent<GlobalControl>().ListPlantUnlock[26] = true;
                ChangeButton(listButtonPlantUnlock[1], 2);
                break;
            case 11:
                global.GetComponent<GlobalControl>().ListPlantUnlock[37] = true;
                ChangeButton(listButtonPlantUnlock[2], 2);
                break;
            case 12:
                global.GetComponent<GlobalControl>().ListPlantUnlock[38] = true;
                ChangeButton(listButtonPlantUnlock[3], 2);
                break;
            case 13:
                global.GetComponent<GlobalControl>().ListPlantUnlock[39] = true;
                ChangeButton(listButtonPlantUnlock[4], 2);
                break;
            case 14:
                global.GetComponent<GlobalControl>().ListPlantUnlock[45] = true;
                ChangeButton(listButtonPlantUnlock[5], 2);
                break;
            case 15:
                global.GetComponent<GlobalControl>().ListPlantUnlock[46] = true;
                ChangeButton(listButtonPlantUnlock[6], 2);
                break;
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
                // Subtracting 16 maps IDs 16-23 onto outfit slots 0-7.
                global.GetComponent<GlobalControl>().ListOutfitEquiped[IDItemBuying - 16] = true;
                ChangeButton(listButtonOutfit[IDItemBuying - 16], 1);
                break;
        }
        // Both effects are started in the same frame, so they play over each other.
        au.PlayOneShot(listAudio[4], 1);
        au.PlayOneShot(listAudio[3], 1);
    }

    public void NoBuy()
    {
        // Closes the dialog only. IDItemBuying keeps its value until the next BuyItem overwrites
        // it.
        questionBoard.SetActive(false);
        mainPanel.SetActive(false);
        au.PlayOneShot(listAudio[1], 1);
    }

    /// <summary>
    /// The argument must be 0-2. Every board is hidden first, so exactly one stays visible.
    /// </summary>
    public void LoadDetailBoard(int i)
    {
        for (int j=0;j<3;j++)
        {
            listDetailBoard[j].SetActive(false);
        }
        listDetailBoard[i].SetActive(true);
        // The ScrollRect is pointed at the shown board, and a vertical scrollbar value of 1 puts
        // each newly opened tab at its top.
        mask.GetComponent<ScrollRect>().content = listDetailBoard[i].GetComponent<RectTransform>();
        mask.GetComponent<ScrollRect>().verticalScrollbar.GetComponent<Scrollbar>().value = 1.0f;
        au.PlayOneShot(listAudio[0], 1);
    }

    /// <summary>
    /// Disabling the Button component stops further clicks while the button stays visible. Style 0
    /// is red "Sold Out", 1 is green "Equiped" with the label turned +45 degrees, and 2 is blue
    /// "Unlocked" turned -45 degrees.
    /// </summary>
    void ChangeButton(Button b, int i)
    {
        b.enabled = false;
        switch (i)
        {
            case 0:
                b.GetComponent<Image>().color = new Color(1, 0, 0);
                b.GetComponentInChildren<Text>().text = "Sold\nOut";
                b.GetComponentInChildren<Text>().fontSize = 22;
                break;
            case 1:
                b.GetComponent<Image>().color = new Color(0, 1, 0);
                b.GetComponentInChildren<Text>().text = "Equiped";
                b.GetComponentInChildren<Text>().fontSize = 20;
                // Rotate adds to the label's current rotation instead of setting it.
                b.GetComponentInChildren<Text>().GetComponent<Transform>().Rotate(new Vector3(0, 0, 45));
                break;
            case 2:
                b.GetComponent<Image>().color = new Color(0, 0, 1);
                b.GetComponentInChildren<Text>().text = "Unlocked";
                b.GetComponentInChildren<Text>().fontSize = 18;
                b.GetComponentInChildren<Text>().GetComponent<Transform>().Rotate(new Vector3(0, 0, -45));
                break;
        }
    }

    public void Back()
    {
        au.PlayOneShot(listAudio[1], 1);
        // The delay gives the click sound time to play before the scene changes.
        Invoke("DelayBack", 0.3f);
    }

    void DelayBack()
    {
        // The data is saved before the scene loads, so the gold and items changed in this screen
        // are kept.
        global.GetComponent<WriteJson>().SaveData();
        Application.LoadLevel("ChoosePlant");
    }
}
