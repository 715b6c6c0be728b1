using UnityEngine;

[System.Serializable]
public class _ui_mouse : MonoBehaviour {
    public bool _lock;
    public void  OnGUI (){
        // The cursor is locked only on the first GUI call; if something else unlocks it later, it
        // is not locked again here.
        if(!_lock){
            SetCursorState();
            _lock = true;
        }
    }
    public void  SetCursorState (){
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
