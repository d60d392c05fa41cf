/*
 * Holds an inspector-assigned array of GameObjects and has no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewExParam : MonoBehaviour {


    public GameObject[] scroll_together_array;


}
