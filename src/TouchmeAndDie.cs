/*
 * On collision with an Enemy-tagged object, destroys it, hides this renderer, shows two objects,
 * plays the death sound and requests a video ad.
 */
using UnityEngine;

public class TouchmeAndDie : MonoBehaviour {
    public AudioSource DeathAud;
    public GameObject obj;
    public Renderer obj2;
    public GameObject obj3;

	void Start () {
        // Both objects start hidden and are shown only by an Enemy collision.
        obj.SetActive(false);
        obj3.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    void OnCollisionEnter2D(Collision2D other )
    {
        Debug.Log(other.gameObject.tag);
        if (other.gameObject.tag == "Enemy")
        {
            Destroy(other.gameObject);
            obj2.enabled = false;
            obj.SetActive(true);
            obj3.SetActive(true);
            DeathAud.Play();
            AdManager.Instance.ShowVideo();
        }
    }
        
       
    
      
 }
