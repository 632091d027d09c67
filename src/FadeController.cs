/*
 * Shows or hides a full-screen black image by setting one bool on its Animator; Awake must fetch
 * that Animator before either fade method is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeController : MonoBehaviour
{
    private Animator animator;
    public Image blackImage;
    public void FadeToBlack() {
        animator.SetBool("blackScreenActive", true);
    }

    public void FadeToClear() {
        animator.SetBool("blackScreenActive", false);
    }

    void Awake() {
        animator = blackImage.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
