/*
 * Plays a scrolling showcase strip. The object slides left for kind 0, or right for any other
 * kind, at a third of a unit per second. Meanwhile a background sprite's red channel fades over
 * about fifteen seconds. CreatePlant drops pots one by one as children of this object, each
 * holding one non-growing plant from listPlant. Kind 0 walks the list forward from index 0 at pot
 * scale 0.23; other kinds walk it backward from 47 at half that scale.
 */
using UnityEngine;

public class MovieControl : MonoBehaviour
{
    public GameObject potPrefabs;
    public Transform posCreate;
    /// <summary>
    /// Plant prefabs indexed by STT. Each needs PlantsControl with its clock assigned.
    /// </summary>
    public GameObject[] listPlant = new GameObject[48];
    int STT;
    public int kind;
    /// <summary>
    /// Red intensity of the background: kind 0 starts at 1 and darkens, other kinds start at 0 and
    /// brighten.
    /// </summary>
    float timeColor;
    public GameObject back;
    // Start is called before the first frame update
    void Start()
    {
        if(kind == 0)
        {
            STT = 0;
            Invoke("CreatePlant", 0.7f);
            timeColor = 1;
        }
        else
        {
            STT = 47;
            Invoke("CreatePlant", 0.3f);
            timeColor = 0f;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (kind == 0)
        {
            transform.Translate(Vector2.left * Time.deltaTime / 3);
            timeColor -= Time.deltaTime / 15;
            // The three-argument Color keeps alpha at 1, with green and blue at zero.
            back.GetComponent<SpriteRenderer>().color = new Color(timeColor, 0, 0);
        }
        else
        {
            transform.Translate(Vector2.right * Time.deltaTime / 3);
            timeColor += Time.deltaTime / 15;
            back.GetComponent<SpriteRenderer>().color = new Color(timeColor, 0, 0);
        }
        
    }

    void CreatePlant()
    {
            GameObject Pot = Instantiate(potPrefabs, posCreate.position, Quaternion.identity);
        if(kind == 0)
        {
            Pot.transform.localScale = new Vector3(0.23f, 0.23f, 1);
        }
        else
        {
            Pot.transform.localScale = new Vector3(0.115f, 0.115f, 1);
        }
        // Indices 27 and 30 sit 0.02 higher on the pot; otherwise both branches are identical.
        if (STT != 27 && STT != 30)
            {
                GameObject Plant = Instantiate(listPlant[STT], Pot.transform.position, Quaternion.identity);
            // Growth, the clock and attacks are switched off, so each plant is display only.
            Plant.GetComponent<PlantsControl>().growing = false;
            Plant.GetComponent<PlantsControl>().clock.SetActive(false);
            Plant.GetComponent<PlantsControl>().isAttacking = false;
            Plant.transform.SetParent(Pot.transform);
            // Setting local scale to 1 after parenting makes the plant take the pot's scale.
            Plant.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            Pot.transform.SetParent(gameObject.transform);
            }
            else
            {
                GameObject Plant1 = Instantiate(listPlant[STT], new Vector2(Pot.transform.position.x,Pot.transform.position.y+0.02f), Quaternion.identity);

            Plant1.GetComponent<PlantsControl>().growing = false;
            Plant1.GetComponent<PlantsControl>().clock.SetActive(false);
            Plant1.GetComponent<PlantsControl>().isAttacking = false;
            Plant1.transform.SetParent(Pot.transform);
            Plant1.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            Pot.transform.SetParent(gameObject.transform);
        }
        

        // A new pot every 0.7 s for kind 0 and every 0.4 s otherwise, until all 48 plants are
        // shown.
        if(kind == 0)
        {
            STT = STT + 1;
            if (STT < 48)
            {
                Invoke("CreatePlant", 0.7f);
            }
        }
        else
        {
            STT = STT - 1;
            if (STT >= 0)
            {
                Invoke("CreatePlant", 0.4f);
            }
        }
        
    }
}
