using UnityEngine;

/// <summary>
/// The game's line effect: the settings that scripts, UIDepth and EffectMgr read and write.
/// original_max_width keeps max_width as it was at Start, so UIDepth can collapse the line
/// (max_width 0) and restore it.
/// </summary>
public class XLineRenderer : MonoBehaviour
{
    public Material mat;
    public AnimationCurve width;
    public bool use_max_width;
    public float max_width;
    public float original_max_width;
    public float life_time;
    public int loop_count;
    public bool use_tile;
    public float tile_size;
    public int sheet_y;
    public float sheet_fps;
    public Color[] colors;
    public bool test_replay;
    public Transform target;

    void Start()
    {
        original_max_width = max_width;
    }

    /// <summary>
    /// The line stops following its target. Unity calls it when the component goes; scripts call
    /// it to let a line go early.
    /// </summary>
    public void OnDestroy()
    {
        target = null;
    }
}
