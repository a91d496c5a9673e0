/*
 * Nests a Button that accepts clicks only within radius of its transform position, acting as a
 * raycast filter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonArea : MonoBehaviour
{

    // ボタンの反応するエリアを変更したボタン
    public class CircleButton : Button, ICanvasRaycastFilter
    {

        [SerializeField]
        float radius = 50f;

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            return Vector2.Distance(sp, transform.position) < radius;
        }
    }
}
