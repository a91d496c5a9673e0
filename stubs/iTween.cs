// Replacement for iTween, a third-party Unity plug-in that no registry serves: only MoveTo, written from
// its caller (camera_script).
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 from, to;
    private float seconds, elapsed;

    /// <summary>
    /// Moves target from where it is to position over time seconds of game time, ending exactly there.
    /// A new MoveTo on the same object replaces the running one.
    /// </summary>
    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = position;
        tween.seconds = time;
        tween.elapsed = 0f;
        tween.enabled = true;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = elapsed >= seconds ? to : from + (to - from) * (elapsed / seconds);
        enabled = elapsed < seconds;
    }
}
