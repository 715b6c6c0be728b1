using UnityEngine;

[System.Serializable]
public class _trigger_backcrawl : MonoBehaviour {
    public _back_crawling _script_back_crawling;
    public bool _disable;
    public void  FixedUpdate () { 
    }
}
