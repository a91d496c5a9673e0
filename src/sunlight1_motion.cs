using UnityEngine;

public class sunlight1_motion : MonoBehaviour {
    public float mAngle = 0.0f;
    private float mSpeed = 3.0f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // 3 degrees per second clockwise, opposite to the sun.
        mAngle = Time.deltaTime * mSpeed;
        transform.Rotate(0.0f, 0.0f, -mAngle);
		
	}
}
