/*
 * Applies a sorting order either to a Canvas on this object, adding one if missing and turning on
 * overrideSorting, or to every Renderer on it and its active children. Start applies the inspector
 * value, and SetSortingOrder changes it later. In the non-UI case it also sets each
 * XLineRenderer's max_width to 0 for order 0 and back to original_max_width otherwise.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour {
    public int order;

    public bool isUI = true;
	// Use this for initialization
	void Start () {
        if (isUI)
        {
            var obj = GetComponent<Canvas>();
            if (obj == null)
            {
                obj = this.gameObject.AddComponent<Canvas>();
            }
            obj.overrideSorting = true;
            obj.sortingOrder = order;
        }
        else
        {
            // GetComponentsInChildren includes this object but, by default, skips inactive
            // children.
            Renderer[] rdrs = GetComponentsInChildren<Renderer>();
            foreach (var rdr in rdrs)
            {
                rdr.sortingOrder = order;
            }
        }       
    }
	
	public void SetSortingOrder (int new_order) 
    {
        order = new_order;
        if (isUI)
        {
            Canvas obj = GetComponent<Canvas>();
            if (obj == null)
            {
                obj = this.gameObject.AddComponent<Canvas>();
            }
            obj.overrideSorting = true;
            obj.sortingOrder = order;
        }
        else
        {
            Renderer[] rdrs = GetComponentsInChildren<Renderer>();
            foreach (var rdr in rdrs)
            {
                rdr.sortingOrder = order;
            }
            XLineRenderer[] xlines = GetComponentsInChildren<XLineRenderer>();
            foreach (var xline in xlines)
            {
                // Order 0 collapses the line to zero width; any other order restores the stored
                // width.
                xline.max_width = new_order == 0 ? 0 : xline.original_max_width;
            }
        }
	}
}
