/*
 * Holds a reference to a flashlight object and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.AI;
public class _falseplayer_ai : MonoBehaviour
{
    // спотлайт
    public GameObject _flashlight;

    public virtual void Main()
    {
        
    }
}
