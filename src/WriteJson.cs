/*
 * Saves game state by copying GlobalControl's fields into a Data object, serializing it with
 * LitJson, and writing it to Data.json under Application.persistentDataPath. DeleteSave removes
 * that file. The Data constructor takes its arguments by position in the same order that SaveData
 * passes them. Several arguments share a type, so a change in order on either side would put
 * values in the wrong fields without any compile error.
 */
using LitJson;
using System.IO;
using UnityEngine;

public class WriteJson : MonoBehaviour
{
    JsonData dataJson;
    public void SaveData()
    {
        // The ten arrays map to list1 through list10 by position, and the scalars that follow
        // match the constructor's parameter order.
        Data saveData = new Data(GetComponent<GlobalControl>().ListStarOfPlant, GetComponent<GlobalControl>().ListPlantUnlock, GetComponent<GlobalControl>().ListPlantStatus, GetComponent<GlobalControl>().ListPlantsInGarden, GetComponent<GlobalControl>().ListStarPlantGarden, GetComponent<GlobalControl>().ListTimeWaterGarden, GetComponent<GlobalControl>().ListDateWaterGarden, GetComponent<GlobalControl>().ListHighScoreTrainingStage, GetComponent<GlobalControl>().ListBonusReceived, GetComponent<GlobalControl>().ListOutfitEquiped,
            GetComponent<GlobalControl>().plantInChosenSlot, GetComponent<GlobalControl>().starChosenPlant, GetComponent<GlobalControl>().timeWaterChosenSlot, GetComponent<GlobalControl>().dateWaterChosenSlot, GetComponent<GlobalControl>().award, GetComponent<GlobalControl>().fertilizer, GetComponent<GlobalControl>().growUpDrug, GetComponent<GlobalControl>().medicine, GetComponent<GlobalControl>().cafe, GetComponent<GlobalControl>().rock, GetComponent<GlobalControl>().bomb, GetComponent<GlobalControl>().waterBottle,
            GetComponent<GlobalControl>().nutrition, GetComponent<GlobalControl>().gold, GetComponent<GlobalControl>().timeRemaining, GetComponent<GlobalControl>().introSlotUnlock, GetComponent<GlobalControl>().zombieUnlock, GetComponent<GlobalControl>().slotUnlock, GetComponent<GlobalControl>().mainStage, GetComponent<GlobalControl>().IDNewPlant, GetComponent<GlobalControl>().musicOn,
            GetComponent<GlobalControl>().waterInGarden, GetComponent<GlobalControl>().IDTutorial);

        // JsonMapper.ToJson gives the JSON text of Data's public fields, so the field names become
        // the keys in the file.
        dataJson = JsonMapper.ToJson(saveData);
        // WriteAllText replaces any earlier save file in full.
        File.WriteAllText(Application.persistentDataPath + "/Data.json", dataJson.ToString());
    }

    public void DeleteSave()
    {
        // File.Delete does not throw when the file is already gone.
        File.Delete(Application.persistentDataPath + "/Data.json");
        Debug.Log(Application.persistentDataPath);
    }
}

/// <summary>
/// Data is a plain container for serialization. Its public fields are the JSON layout, and list2
/// and list10 hold bools while the other lists hold ints.
/// </summary>
public class Data
{
    public int[] list1;
    public bool[] list2;
    public int[] list3;
    public int[] list4;
    public int[] list5;
    public int[] list6;
    public int[] list7;
    public int[] list8;
    public int[] list9;
    public bool[] list10;
    // Intro
    public int plantInChosenSlot;
    public int starChosenPlant;
    public int timeWaterChosenSlot;
    public int dateWaterChosenSlot;
    // Inventory
    public int award;
    public int fertilizer;
    public int growUpDrug;
    public int medicine;
    public int cafe;
    public int rock;
    public int bomb;
    public int waterBottle;
    public int nutrition;
    public int gold;
    public int timeRemaining;
    public bool introSlotUnlock;
    public int zombieUnlock;
    public int slotUnlock;
    public int mainStage;
    public int IDNewPlant;
    public bool musicOn;
    public int waterInGarden;
    public int IDTutorial;

    /// <summary>
    /// timeRemaining and waterInGarden come in as floats but are stored as ints.
    /// </summary>
    public Data(int[] list1, bool[] list2, int[] list3, int[] list4, int[] list5, int[] list6, int[] list7, int[] list8, int[] list9, bool[] list10,
        int plantInChosenSlot, int starChosenPlant, int timeWaterChosenSlot, int dateWaterChosenSlot, int award, int fertilizer, int growUpDrug, int medicine, int cafe, int rock,
        int bomb, int waterBottle, int nutrition, int gold, float timeRemaining, bool introSlotUnlock, int zombieUnlock, int slotUnlock, int mainStage, int IDNewPlant, bool musicOn,
        float waterInGarden, int IDTutorial)
    {
        // The arrays are stored by reference, so the JSON shows GlobalControl's arrays as they are
        // at serialization, which happens right after construction.
        this.list1 = list1;
        this.list2 = list2;
        this.list3 = list3;
        this.list4 = list4;
        this.list5 = list5;
        this.list6 = list6;
        this.list7 = list7;
        this.list8 = list8;
        this.list9 = list9;
        this.list10 = list10;

        this.plantInChosenSlot = plantInChosenSlot;
        this.starChosenPlant = starChosenPlant;
        this.timeWaterChosenSlot = timeWaterChosenSlot;
        this.dateWaterChosenSlot = dateWaterChosenSlot;

        this.award = award;
        this.fertilizer = fertilizer;
        this.growUpDrug = growUpDrug;
        this.medicine = medicine;
        this.cafe = cafe;
        this.rock = rock;
        this.bomb = bomb;
        this.waterBottle = waterBottle;
        this.nutrition = nutrition;
        this.gold = gold;
        // The cast truncates toward zero. For example, 12.9 seconds is saved as 12.
        this.timeRemaining = (int)timeRemaining;
        this.introSlotUnlock = introSlotUnlock;
        this.zombieUnlock = zombieUnlock;
        this.slotUnlock = slotUnlock;
        this.mainStage = mainStage;
        this.IDNewPlant = IDNewPlant;
        this.musicOn = musicOn;
        // The same truncation applies here, so 7.6 is saved as 7.
        this.waterInGarden = (int)waterInGarden;
        this.IDTutorial = IDTutorial;
    }
}
