/*
 * Drives a hazard straight down at a speed tied to the player's score, and stops it while the
 * player is touching. It finds the player by name and shows a banner ad when it starts.
 */
using UnityEngine;

public class MovingDown : MonoBehaviour {

    Rigidbody2D Hazard;
    public float speedEnemy = 450;
    public GameObject obj;
    float tmp;
    bool visited;
	void Start () {
        AdManager.Instance.ShowBanner();
        obj = GameObject.Find("Player");
        Hazard = GetComponent<Rigidbody2D>();
        tmp = speedEnemy;
        
    }

    void FixedUpdate ()
    {
        // visited latches the current multiple of 15 so the raise is applied once. tmp carries
        // over, so the raises compound: from 450, scores 15, 30, 45, 60 and 75 give 460, 480, 510,
        // 550 and 600.
        if (obj.GetComponent<MovingAndMoving>().scorevalue % 15 == 0 && obj.GetComponent<MovingAndMoving>().scorevalue <= 75 &&!visited)
        {
            speedEnemy = tmp + (obj.GetComponent<MovingAndMoving>().scorevalue / 15) * 10;
            Debug.Log("speed : ");
            Debug.Log(speedEnemy);
            Debug.Log(obj.GetComponent<MovingAndMoving>().scorevalue);

            tmp = speedEnemy;
            visited = true;
        }
         
        if(obj.GetComponent<MovingAndMoving>().scorevalue % 15 != 0)
        {
             visited = false;
        }
        // Above 75 the base is fixed at 520, replacing any compounded value.
        if (obj.GetComponent<MovingAndMoving>().scorevalue > 75)
        {
            speedEnemy = 520;
            tmp = speedEnemy;
                    } 
        
        if(obj.GetComponent<MovingAndMoving>().NotTouched == false)
        {
            speedEnemy = 0;
        }
        else
        {
            speedEnemy = tmp;
        }
        // At the default 0.02 s fixed step, a speed of 450 gives a downward velocity of 9 units
        // per second.
        Hazard.velocity = Vector2.down * speedEnemy * Time.deltaTime;
	}
}
