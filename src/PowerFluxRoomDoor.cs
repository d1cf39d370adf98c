using UnityEngine;

/// <summary>
/// Door that removes itself once the linked boss reports bossDead.
/// </summary>
public class PowerFluxRoomDoor : MonoBehaviour
{
    public GameObject boss;
    BossScript bossscript;
    // Start is called before the first frame update
    void Start()
    {
        bossscript = boss.GetComponent<BossScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // The boss object is destroyed, but this keeps its script reference, whose bossDead was
        // set before destruction.
        if(bossscript.bossDead == true)
        {
            Destroy(gameObject);
        }
    }
}
