/*
 * Empty component whose only member is an empty Main method.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class _back_crawling : MonoBehaviour {
    public virtual void Main() {}
}
