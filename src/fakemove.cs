/*
 * Moves a child back and forth between two local points each physics step, speeding up at each end
 * up to a limit.
 */
using UnityEngine;

public class FakeMove : MonoBehaviour
{
    private Rigidbody2D myrb1;
   [SerializeField]
    private Transform childPosition1,childpositionb1, target1;
    private Vector3 A1, B1;
    public Vector3 nextposition1;
    public float speed21 = 6f;
    void Start()
    {
       myrb1=GetComponent<Rigidbody2D>() ;
       A1=target1.localPosition;
       B1=childpositionb1.localPosition;
       nextposition1=B1;
    }

    private void FixedUpdate()
    {
        myrb1.transform.position=new Vector2(transform.position.x, transform.position.y);
        childPosition1.localPosition= Vector3.MoveTowards(childPosition1.localPosition, nextposition1, speed21*Time.deltaTime);
        // Exact equality holds because MoveTowards returns the target once it is within one step.
        if(childPosition1.localPosition==nextposition1)
        {
            // From the default 6, speed rises by one per arrival and stops at 15.
            if(speed21<15){
                speed21++;
            }
            if(nextposition1==B1)
            {
              nextposition1=A1;
            }
            else{
            nextposition1=B1;
            }
        }
    }

}
