using UnityEngine;

[System.Serializable]
public class _window_handler : MonoBehaviour {
	public void  Start (){
	}
	public void  Update (){
	}
}
