using UnityEngine;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class _dontdestroyonload_check : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    public virtual void Main()
    {


    }
}
