using UnityEngine;

public class cloud1_motion : MonoBehaviour {

    private float mSpeed = 0.3f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.right * Time.deltaTime * mSpeed);
        // Wraps from 151.1 back to 140.3, a 10.8-unit loop taking 36 s.
        if (transform.position.x >= 151.1f)
        {
            transform.position = new Vector3(140.3f, transform.position.y, transform.position.z);
        }
	}
}
