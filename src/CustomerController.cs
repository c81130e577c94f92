/*
 * Switches the customer's Smile animation bool on or off through the Animator that Awake caches.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class CustomerController : MonoBehaviour
{
    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // 손님 웃는 애니메이션 켜기/끄기
    public void SetSmile(bool isSmiling)
    {
        animator.SetBool("Smile", isSmiling);
    }
}
