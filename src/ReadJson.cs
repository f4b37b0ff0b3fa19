/*
 * Restores saved game state: when a JSON file exists under the platform's persistent data path,
 * LoadData parses it with LitJson and copies each named value into the GlobalControl component on
 * the same GameObject. Scalars are read by key and cast to int or bool. The arrays "list1" to
 * "list10" are copied element by element into GlobalControl's lists in a single loop. If the file
 * is absent nothing is assigned, so GlobalControl keeps whatever values it already had. The
 * assignments run in order, so if any read throws, the fields assigned before it keep their new
 * values.
 */
using UnityEngine;
using LitJson;
using System.IO;
public class ReadJson : MonoBehaviour {
    
    private string jsonDataString;
    /// <summary>
    /// Holds the parsed JSON tree after LoadData has found and read the file; until then it stays
    /// unassigned.
    /// </summary>
    public JsonData itemData;

    public void LoadData() {
        if (File.Exists(Application.persistentDataPath + "/Data.json")) {
            jsonDataString = File.ReadAllText(Application.persistentDataPath + "/Data.json");
            itemData = JsonMapper.ToObject(jsonDataString);
            Debug.Log(Application.persistentDataPath);
            //for plant
            GetComponent<GlobalControl>().plantInChosenSlot = (int)itemData["plantInChosenSlot"];
            GetComponent<GlobalControl>().starChosenPlant = (int)itemData["starChosenPlant"];
            GetComponent<GlobalControl>().timeWaterChosenSlot = (int)itemData["timeWaterChosenSlot"];
            GetComponent<GlobalControl>().dateWaterChosenSlot = (int)itemData["dateWaterChosenSlot"];
            //for item
            GetComponent<GlobalControl>().award = (int)itemData["award"];
            GetComponent<GlobalControl>().fertilizer = (int)itemData["fertilizer"];
            GetComponent<GlobalControl>().growUpDrug = (int)itemData["growUpDrug"];
            GetComponent<GlobalControl>().medicine = (int)itemData["medicine"];
            GetComponent<GlobalControl>().cafe = (int)itemData["cafe"];
            GetComponent<GlobalControl>().rock = (int)itemData["rock"];
            GetComponent<GlobalControl>().bomb = (int)itemData["bomb"];
            GetComponent<GlobalControl>().waterBottle = (int)itemData["waterBottle"];
            GetComponent<GlobalControl>().nutrition = (int)itemData["nutrition"];
            //for super item
            GetComponent<GlobalControl>().gold = (int)itemData["gold"];
            //for timer
            GetComponent<GlobalControl>().timeRemaining = (int)itemData["timeRemaining"];
            //for control unlock order
            GetComponent<GlobalControl>().introSlotUnlock = (bool)itemData["introSlotUnlock"];
            GetComponent<GlobalControl>().zombieUnlock = (int)itemData["zombieUnlock"];
            GetComponent<GlobalControl>().slotUnlock = (int)itemData["slotUnlock"];
            GetComponent<GlobalControl>().mainStage = (int)itemData["mainStage"];
            GetComponent<GlobalControl>().IDNewPlant = (int)itemData["IDNewPlant"];
            //for system
            GetComponent<GlobalControl>().musicOn = (bool)itemData["musicOn"];
            GetComponent<GlobalControl>().waterInGarden = (int)itemData["waterInGarden"];
            GetComponent<GlobalControl>().IDTutorial = (int)itemData["IDTutorial"];
            // One loop fills lists of three lengths: indices 0 to 47 for "list1", "list2",
            // "list3", "list8" and "list9", the nested checks limit "list4" to "list7" to the
            // first 33, and "list10" to the first 8. Elements are assigned by index, not appended,
            // so both the JSON arrays and the GlobalControl lists need at least that many entries.
            for (int i = 0; i < 48; i++) {
                //for plant
                GetComponent<GlobalControl>().ListStarOfPlant[i] = (int)itemData["list1"][i];
                GetComponent<GlobalControl>().ListPlantUnlock[i] = (bool)itemData["list2"][i];
                GetComponent<GlobalControl>().ListPlantStatus[i] = (int)itemData["list3"][i];
                GetComponent<GlobalControl>().ListHighScoreTrainingStage[i] = (int)itemData["list8"][i];
                GetComponent<GlobalControl>().ListBonusReceived[i] = (int)itemData["list9"][i];
                if (i < 33){
                    //for plant
                    GetComponent<GlobalControl>().ListPlantsInGarden[i] = (int)itemData["list4"][i];
                    GetComponent<GlobalControl>().ListStarPlantGarden[i] = (int)itemData["list5"][i];
                    GetComponent<GlobalControl>().ListTimeWaterGarden[i] = (int)itemData["list6"][i];
                    GetComponent<GlobalControl>().ListDateWaterGarden[i] = (int)itemData["list7"][i];
                    if (i < 8) {
                        //for item
                        GetComponent<GlobalControl>().ListOutfitEquiped[i] = (bool)itemData["list10"][i];
                    }
                }
            }    
        } 
    }
}
