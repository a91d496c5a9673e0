using UnityEngine;

public class stars_motion : MonoBehaviour {
    public float mAngle = 0.0f;
    private float mSpeed = 0.5f;

    public float m_Radius = 1.0f ;
        public float y = 1.0f ;
    public float x = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Angle comes from total time, so position is absolute: a circle centred at (-x, -y), one
        // turn every 12.6 s.
        mAngle = (Time.time)*mSpeed;
        transform.position = new Vector3(m_Radius*Mathf.Cos(mAngle) - x, m_Radius*Mathf.Sin(mAngle) - y, transform.position.z);
	}
}
