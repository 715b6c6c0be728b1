using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Enabled by _menu_handler once the start key has faded the menu out; loads the game scene.
/// </summary>
[System.Serializable]
public class _intro : MonoBehaviour {
    public int _scene = 1;

    public virtual void Start() {
        SceneManager.LoadScene(_scene);
    }
    public virtual void Main() {}
}
