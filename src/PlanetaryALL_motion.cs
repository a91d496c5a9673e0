using UnityEngine;

public class PlanetaryALL_motion : MonoBehaviour {
    /*
       caution:
       進行方向が逆のため、数値にマイナスを
       付ける。
       あとは惑星の大きさに合わせる。
       */
    public float mAngle = 0.0f;
    private float mSpeed = 2.0f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Per-frame step: 2 degrees per second, independent of frame rate.
        mAngle = Time.deltaTime * mSpeed;
        // Negative angle turns clockwise.
        transform.Rotate(0.0f, 0.0f,-mAngle);
		
	}
}
