/// <summary>
/// Edges of a rect in UI units, as UIUtil.GetRectTransformRange measures them.
/// </summary>
public class RectRange
{
    public float xmin;
    public float xmax;
    public float ymin;
    public float ymax;
}
