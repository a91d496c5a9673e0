using UnityEngine;

public class planet_motion : MonoBehaviour {

    private float mSpeed = 0.2f;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.right * Time.deltaTime * mSpeed);
        // Wraps from 157.2 back to 134.8, a 22.4-unit loop taking 112 s.
        if(transform.position.x >= 157.2f)
        {
            transform.position = new Vector3(134.8f, transform.position.y, transform.position.z);
        }
	}
}
