using UnityEngine;
using UnityEngine.UI;

public class ScoreCount : MonoBehaviour {

    public Text score;
    public MovingAndMoving obj;


	void Start () {
        // This object's own Text replaces any inspector value.
        score = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        score.text = obj.scorevalue.ToString();
	}
}
