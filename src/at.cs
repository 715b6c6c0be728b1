/*
 * Sets the assigned camera's transparency sort mode from the inspector value once at start.
 */
using UnityEngine;

[System.Serializable]
public class at : MonoBehaviour 
{
  public  TransparencySortMode _transparencySortMode ;
  public  Camera _cam ;

  //	----------------------------------------------------------------------------------------------
  void Start() 
  {
  	
  	_cam.transparencySortMode = _transparencySortMode;
  }
}
