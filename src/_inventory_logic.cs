/*
 * Toggles a flag with a configured key each frame and, every physics step, eases the background
 * image's alpha toward half opacity while the flag is set or toward zero while it is clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class _inventory_logic : MonoBehaviour
{
    public _inventory_logic()
    {
        this._smooth = 5f;
    }

    public virtual void Update()
    {
        this._input();
    }

    public virtual void _input()
    {
        if (Input.GetKeyDown(this._key))
        {
            this._activate = !this._activate;
        }
    }

    public virtual void FixedUpdate()
    {
        if (this._activate)
        {
            // Lerp by deltaTime times _smooth closes a fraction of the remaining gap; with _smooth
            // 5 and deltaTime 0.02, alpha starting at 0 reaches 0.05 after one step.
            float a = Mathf.Lerp(this._background.color.a, 0.5f, Time.deltaTime * this._smooth);
            Color color = this._background.color;
            color.a = a;
            this._background.color = color;
        }
        else
        {
            float a = Mathf.Lerp(this._background.color.a, 0f, Time.deltaTime * this._smooth);
            Color color = this._background.color;
            color.a = a;
            this._background.color = color;
        }
    }

    public virtual void Main()
    {
    }

    public KeyCode _key;

    public bool _activate;

    public Image _background;

    public float _smooth;
}
