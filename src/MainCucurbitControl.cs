using UnityEngine;

public class MainCucurbitControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // After 11 s the plant stops attacking; nothing here turns it back on.
        Invoke("CancelAttack", 11f);
    }

    void CancelAttack()
    {
        gameObject.GetComponent<PlantsControl>().isAttacking = false;
        gameObject.GetComponent<Animator>().SetBool("Attack", false);

    }
}
