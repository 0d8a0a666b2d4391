using UnityEngine;

/// <summary>
/// Enables its Animator after a fixed two second delay from Start.
/// </summary>
public class BotonCrear : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("ActiveAnimator", 2f);
    }

    void ActiveAnimator()
    {
        // Tolerates objects without an Animator.
        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().enabled = true;
        }
    }
}
