using UnityEngine;


public class TiliAnimationTest : MonoBehaviour
{

    private Animator animator;
    private AnimatorStateInfo animInfo;

    // Use this for initialization
    void Start()
    {
        animator = this.GetComponent<Animator>();	//Animatorコンポーネントを取っておく
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            animator.SetBool("isJump", true);
        }


        animInfo = animator.GetCurrentAnimatorStateInfo(0);

        // A click sets isJump. It is cleared on a later frame where the current state has not finished
        // its first loop, so that the animator sees the click first.
        if (animInfo.normalizedTime < 1.0f && !Input.GetMouseButtonDown(0))
        {
            animator.SetBool("isJump", false);
        }
    }
}
