/*
 * Drives the character's locomotion animation and throttles movement orders. Each frame, Update
 * turns the NavMeshAgent's current speed into a fraction of its maximum speed and feeds that to
 * the Animator, smoothed over 0.1 seconds. GoToDestination accepts one destination at a time.
 * After it accepts one, it ignores further requests until the freeGoto coroutine clears the block
 * 0.1 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/* Third-person animation controller for the character
 * Requires the components: Animator, NavMeshAgent
 * The locomotion animations follow the speedPercent parameter assigned to the animator
 */
public class CharacterAnimator : MonoBehaviour
{
    public Camera cam;
    public NavMeshAgent agent;
    Animator animator;
    const float locomotionAnimationSmoothTime = .1f;

    public float speedPercent;

    bool gotoDestinationBlocked;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponentInChildren<Animator>();
    }
    void Update()
    {
        // Ratio of current speed to maximum speed. For example, a velocity of 1.75 with a speed of
        // 3.5 gives 0.5. TargetPointController reads this public value to detect when walking has
        // stopped.
        speedPercent = agent.velocity.magnitude / agent.speed;

        animator.SetFloat("speedPercent", speedPercent, locomotionAnimationSmoothTime, Time.deltaTime);

    }


    /// <summary>
    /// The int parameter only picks this overload. It returns false while a request from the last
    /// 0.1 seconds still blocks; otherwise it forwards the request and reports true.
    /// </summary>
    public bool GoToDestination(Transform transform, int dummy)
    {
        if (gotoDestinationBlocked)
        {
            return false;

        }
        this.GoToDestination(transform);
        return true; 


    }
    public void GoToDestination(Transform transform)
    {
        if (gotoDestinationBlocked || !gameObject.active)
        {
            return;
        }

        // The block is set before the coroutine starts, so later calls in the same frame are
        // dropped.
        gotoDestinationBlocked = true;
        StartCoroutine(freeGoto());



        if (gameObject.active == true)
        {
            agent.SetDestination(transform.position);
        }

    }

    IEnumerator freeGoto()
    {
        yield return new WaitForSeconds(locomotionAnimationSmoothTime);
        gotoDestinationBlocked = false;

    }

}
