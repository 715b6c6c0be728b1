/*
 * Component with no behaviour beyond an empty public Main method.
 */
using UnityEngine;

public class _date : MonoBehaviour
{
    public virtual void Main()
    {


    }
}
