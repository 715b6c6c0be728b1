/*
 * Empty component whose only member is an empty Main method.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class _back_crawl_random_trigger : MonoBehaviour {
    public virtual void Main() {}
}
