using UnityEngine;

public class cloud2_motion : MonoBehaviour {
    private float mSpeed = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.right * Time.deltaTime * mSpeed);
        // Wraps from 151.1 back to 140.5, a 10.6-unit loop taking 106 s.
        if (transform.position.x >= 151.1f)
        {
            transform.position = new Vector3(140.5f, transform.position.y, transform.position.z);
        }
	}
}
