/*
 * Player logic that counts score and, while touched, swings a child transform between two local
 * points. Each Score-tagged trigger the player enters adds a point, and scores of 40 and 80 raise
 * the base speed held in tmp. Touching clears NotTouched, and FixedUpdate then moves the child at
 * speed2. Each arrival at an end plays a sound and speeds things up, and enough arrivals show obj.
 * notTouching falls back to tmp. Other scripts read scorevalue and NotTouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovingAndMoving : MonoBehaviour {
    public AudioSource EdgeHit;
    public AudioSource aud;
    Rigidbody2D myrb;
    public int scorevalue;
    float speedEgg;
    public GameObject obj;
    float tmp;
    int raise40 = 1;
    int raise80 = 1;

    public bool NotTouched = true;
    public float speed2 = 10;

    private Vector3 A;
    private Vector3 B;

    [SerializeField] private Transform childPosition, childpositionb, target;

    public Vector3 nextposition;

    void Start () {
        obj.SetActive(false);
        scorevalue = 0;
        tmp = speed2;
        A = target.localPosition;
        B = childpositionb.localPosition;
        // The child heads toward B first and then alternates between B and A.
        nextposition = B;
        myrb = GetComponent<Rigidbody2D>();

        speedEgg = speed2;
	}

    private void FixedUpdate()
    {
        // Each threshold raises speed by 2 once. raise40 and raise80 latch it, and tmp also moves
        // so a release keeps the raise.
        if (scorevalue == 40 && raise40 == 1)
        {
            tmp = tmp + 2;
            speed2 = speed2 + 2;
            raise40--;
        }
        if (scorevalue == 80 && raise80 == 1)
        {
            tmp = tmp + 2;
            speed2 = speed2 + 2;
            raise80--;
        }
        if (NotTouched == false)
        {
            myrb.transform.position = new Vector2(transform.position.x, transform.position.y);
            // MoveTowards never overshoots, so the child lands exactly on nextposition and the
            // equality check below can succeed.
            childPosition.localPosition = Vector3.MoveTowards(childPosition.localPosition, nextposition,speed2 * Time.deltaTime);
            if (childPosition.localPosition == nextposition)
            {
                speedEgg = speedEgg + 2;
                EdgeHit.Play();
                // speed2 only grows while it is at or below 20. From a base of 10 it climbs 10,
                // 12, and so on up to 22, then stays there.
                if(speed2<=20)
                {
                    speed2 = speed2 + 2;
                }
                if (nextposition == B)
                {
                    nextposition = A;
                }
                else
                {
                    nextposition = B;
                }
            }
            // speedEgg restarts at tmp on each release and gains 2 per arrival. From 10 it passes
            // 60 after 26 arrivals (10 + 52 = 62).
            if (speedEgg > 60)
            {
                obj.SetActive(true);
            }
        }
       
    }

    public void Touching()
    {
        NotTouched = false;
    }

    public void notTouching()
    {
        // Both speeds drop to tmp, so speed-ups from arrivals are lost. nextposition is kept, so
        // the next touch heads for the same end.
        speed2 = tmp;
        speedEgg = tmp;
        NotTouched = true;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Score")
        {
            // MovingDown and SpawnAndSpawn read this count to scale hazard speed and choice.
            scorevalue = scorevalue + 1;
            aud.Play();
        }
    }

}
