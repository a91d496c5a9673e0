using UnityEngine;

public class background_image_motion : MonoBehaviour
{

    public float mAngle;        // 計算した作業用の回転角度
    /// <summary>
    /// Degrees per second, scaled by deltaTime. One full turn takes 120 seconds.
    /// </summary>
    private float mSpeed = 3f;  // 回転のスピード

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // 回転量を計算
        mAngle = Time.deltaTime * mSpeed;
        // 計算した回転量分回転させる
        transform.Rotate(0f, 0f, -mAngle);
    }
}
