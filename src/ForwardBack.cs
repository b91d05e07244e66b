using UnityEngine;
using UnityEngine.UI;
public class ForwardBack: MonoBehaviour
{
    public Text highscore;
    public MovingAndMoving obj;
   // Start is called before the first frame update
   void Start()
   {
    // Shows 0 when no score has been saved yet.
    highscore.text = ("Highscore : " + PlayerPrefs.GetInt ("Highscore", 0).ToString ());
        }

   // Update is called once per frame
   void Update()
   {
    // Writes only when beaten, so the saved best never decreases.
    if (obj.scorevalue > PlayerPrefs.GetInt ("Highscore", 0)) {
            PlayerPrefs.SetInt ("Highscore", obj.scorevalue);
            highscore.text = ("Highscore : " + obj.scorevalue.ToString ());
        }
    }
}
