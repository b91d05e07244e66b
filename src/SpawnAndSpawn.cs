/*
 * Spawns one random hazard prefab at Evil's starting position. The next one is spawned only after
 * an Enemy has reached this trigger. Scores above 50 widen the choice.
 */
using UnityEngine;

public class SpawnAndSpawn : MonoBehaviour {


    public GameObject Evil;
    public MovingAndMoving player;

    Vector3 EvilTrans;
    int x;
    bool spawnNext = true; 
    public GameObject[] Hazard;


	void Start () {
        EvilTrans = Evil.transform.position;
	}

    private void Update()
    {
        // Only one hazard exists at a time. Spawning clears spawnNext, and an Enemy entering this
        // trigger sets it again.
        if(spawnNext == true)
        {
            if(player.scorevalue <= 50)
            {

                // Random.Range with ints excludes the maximum, so x is 0 to 5 here and 0 to 9
                // below. Hazard needs at least that many entries.
                x = Random.Range(0, 6);
                Instantiate(Hazard[x], EvilTrans, Evil.transform.rotation);
                spawnNext = false;


            }
            if (player.scorevalue > 50)
            {
                x = Random.Range(0, 10);
                Debug.Log(x);
                Instantiate(Hazard[x], EvilTrans, Evil.transform.rotation);
                spawnNext = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            spawnNext = true;
            // The hazard lingers five seconds before it is destroyed, while the next one may
            // already spawn on the next Update.
            Destroy(other.gameObject, 5);
            
        }
    }

}
