using UnityEngine;

public class sun_motion : MonoBehaviour {
    public float mAngle = 0.0f;
    private float mSpeed = 5.0f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Per-frame step: 5 degrees per second counter-clockwise.
        mAngle = Time.deltaTime * mSpeed;
        transform.Rotate(0.0f, 0.0f, mAngle);
		
	}
}
