/*
 * Hides the children of content items that sit far outside the ScrollRect's visible area and shows
 * them again once scrolling brings them near. Start caches the ScrollRect, subscribes to its
 * value-changed event, finds the "CameraUI" camera and stores the view's bounds once, in a space
 * where the screen height is always 1080 units. Each scroll event is ignored unless the normalized
 * position moved more than optimize_sensitive on an enabled axis; the first event always passes.
 * ChangeChildActive then compares each item's bounds against the view bounds widened by the range
 * fractions. The items themselves stay active; only their direct children are switched.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollRectOptimize : MonoBehaviour {
	//scrollrect中->content中游戏对象开关条件阀值
    public double vertical_optimize_range = 0.5;
    public double horizontal_optimize_range = 0.5;
	//水平、垂直位置记录
    private double last_x;
	private double last_y;
	//记录标志，保证只进行一次初始化
	private bool is_record_last_value = false;		
	
	//ScrollRect组件
    private ScrollRect scrollRect;
	//ScrollRect RectTrasform组件，用于获取ScrollRect组件宽高
	private RectTransform scrollrect_trans;
 
	//UI摄像机，用于计算坐标位置
	private Camera camera_ui;
	
	//屏幕缩放比率
	private double scale;
	//ScrollRect宽高值
    private double scrollrect_ui_xmin;
    private double scrollrect_ui_xmax;
	private double scrollrect_ui_ymin;
	private double scrollrect_ui_ymax;
	/// <summary>
	/// Bounds and size are computed only in Start, so a later resize of the view or change of
	/// screen resolution is not picked up.
	/// </summary>
	private double scrollrect_ui_width = 0;
	private double scrollrect_ui_height = 0;
	
	//这个值是用来判定两个过小间距的判定阀值，如果位置变化过小，则不进行判断更替
    public double optimize_sensitive = 0.01;
	
    /// <summary>
    /// 获取世界坐标转换到屏幕ui坐标函数
    /// </summary>
    private Vector2 WorldToUIPos(Vector3 world_pos)
    {
		// Viewport 0..1 times screen pixels gives pixels; dividing by scale (Screen.height / 1080)
		// makes the height 1080 units, e.g. a 2160-pixel-high screen maps viewport y 0.5 to 1080 /
		// 2 = 540.
		Vector3 viewportPoint = camera_ui.WorldToViewportPoint(world_pos);
		double x = viewportPoint.x * Screen.width / scale; 
		double y = viewportPoint.y *  Screen.height / scale; 
		Vector2 point = new Vector2((float)x, (float)y);
		return point;
    }	
 
	/// <summary>
	/// 设置子对象激活状态，用于优化操作
	/// </summary>
	private void SetChildrenActive(Transform trans, bool is_active)
	{
		// Only direct children are switched, so the item keeps its own place in the content while
		// its contents are hidden.
		foreach(Transform child_tran in trans)
		{
			// SetActive is called only when the state actually differs.
			if(child_tran.gameObject.activeSelf != is_active)
			{
				child_tran.gameObject.SetActive(is_active);	
			}
		}
	}
	
    //初始化
    private void Start()
    {
	    // Needs a ScrollRect on this GameObject and a GameObject named "CameraUI" with a Camera;
	    // if either is missing, the following lines throw NullReferenceException.
	    scrollRect = gameObject.GetComponent<ScrollRect>();
		scrollrect_trans = scrollRect.transform as RectTransform;
		scrollRect.onValueChanged.AddListener(onValueChanged);
		
		GameObject camera_ui_obj = GameObject.Find("CameraUI");
		camera_ui = camera_ui_obj.GetComponent<Camera>();		
		// The 1080d literal forces double division; integer division would truncate the scale to a
		// whole number.
		scale = Screen.height / 1080d;	
		
 		Vector2 scrollrect_ui_pos = WorldToUIPos(scrollrect_trans.position);
 		// rect.xMin/xMax are offsets from the pivot, so adding them to the converted pivot
 		// position gives the edges.
 		scrollrect_ui_xmin = scrollrect_ui_pos.x + scrollrect_trans.rect.xMin;
 		scrollrect_ui_xmax = scrollrect_ui_pos.x + scrollrect_trans.rect.xMax;
		scrollrect_ui_width = scrollrect_ui_xmax - scrollrect_ui_xmin;
		scrollrect_ui_ymin = scrollrect_ui_pos.y + scrollrect_trans.rect.yMin;
 		scrollrect_ui_ymax = scrollrect_ui_pos.y + scrollrect_trans.rect.yMax;	
		scrollrect_ui_height = scrollrect_ui_ymax - scrollrect_ui_ymin;	
    }
	
	/// <summary>
	/// ScrollRect 滚动回调
	/// </summary>
	public void onValueChanged(Vector2 v)
	{
		bool is_change_children = false;	
		if(!is_record_last_value)
		{
			last_x = v.x;
			last_y = v.y;
			is_record_last_value = true;
			is_change_children = true;
		}
		else
		{
			// last_x is replaced only when the threshold is passed, so slow drags accumulate: with
			// 0.01, last_x 0.300 and v.x 0.305 nothing happens, while v.x 0.312 evaluates and
			// stores 0.312.
			if (scrollRect.horizontal && System.Math.Abs(v.x - last_x) > optimize_sensitive)
			{
				last_x = v.x;		
				is_change_children = true;
			}
			
			if (scrollRect.vertical && System.Math.Abs(v.y - last_y) > optimize_sensitive)
			{
				last_y = v.y;
				is_change_children = true;
			}	
		}
		
		if(is_change_children)
		{
			ChangeChildActive();
		}

	}
	
	/// <summary>
	/// 判断游戏对象是否设置ignorelayout
	/// </summary>
	public bool IsGameobjIgnoreLayout(GameObject gameobj)
	{
		// Items without a LayoutElement are treated as laid out normally.
		LayoutElement layer_elem = gameobj.GetComponent<LayoutElement>();
		if(layer_elem == null)
		{
			return false;
		}
		return layer_elem.ignoreLayout;
	}
	
	/// <summary>
	/// 关键函数，包含三种情况
	/// </summary>
    public void ChangeChildActive()
    {
 		//当横向垂直滚动时，横向垂直条件阀值判定	
	    if(scrollRect.horizontal&&scrollRect.vertical)
		{
			foreach(RectTransform tran in  scrollRect.content)
			{ 
				// Items marked ignoreLayout are skipped and keep whatever active state they
				// already have.
				if(IsGameobjIgnoreLayout(tran.gameObject))	{ continue; }	
                Vector2 ui_pos = WorldToUIPos(tran.position);
                float xmin = ui_pos.x + tran.rect.xMin;
                float xmax = ui_pos.x + tran.rect.xMax;
				float ymin = ui_pos.y + tran.rect.yMin;
				float ymax = ui_pos.y + tran.rect.yMax;

                // With view xmin 0, xmax 600 and range 0.5 the band is -300 to 900; an item
                // spanning -350 to -250 overlaps it and stays shown.
                if (xmax < scrollrect_ui_xmin - horizontal_optimize_range * scrollrect_ui_width || xmin > scrollrect_ui_xmax + horizontal_optimize_range * scrollrect_ui_width)
                {
					// With both axes scrolling, an item is hidden only when it is outside the band
					// on both axes; one outside horizontally but within the vertical band stays
					// shown.
					if(ymax < scrollrect_ui_ymin - vertical_optimize_range * scrollrect_ui_height || ymin > scrollrect_ui_ymax + vertical_optimize_range * scrollrect_ui_height)
					{
						SetChildrenActive(tran, false);
						continue;
					}
                }
				SetChildrenActive(tran, true);			
			}
		}
		//当横向滚动时，只对横向水平条件阀值做判定
		else if (scrollRect.horizontal)
		{
            foreach (RectTransform tran in scrollRect.content)
            {
				if(IsGameobjIgnoreLayout(tran.gameObject))
				{
					continue;
				}
                Vector2 ui_pos = WorldToUIPos(tran.position);
                float xmin = ui_pos.x + tran.rect.xMin;
                float xmax = ui_pos.x + tran.rect.xMax;
                if (xmax < scrollrect_ui_xmin - horizontal_optimize_range * scrollrect_ui_width || xmin > scrollrect_ui_xmax + horizontal_optimize_range * scrollrect_ui_width)
                {
					SetChildrenActive(tran, false);
                }
                else
                {
					SetChildrenActive(tran, true);
                }
            }
		}
		//当垂直滚动时，只对垂直条件阀值做判定
		else if (scrollRect.vertical)
		{
            foreach (RectTransform tran in scrollRect.content)
            {
				if(IsGameobjIgnoreLayout(tran.gameObject))
				{
					continue;
				}
                Vector2 ui_pos = WorldToUIPos(tran.position);
                float ymin = ui_pos.y + tran.rect.yMin;
				float ymax = ui_pos.y + tran.rect.yMax;		
                if (ymax < scrollrect_ui_ymin - vertical_optimize_range * scrollrect_ui_height || ymin > scrollrect_ui_ymax + vertical_optimize_range * scrollrect_ui_height)
                {
					SetChildrenActive(tran, false);
                }
                else
                {
					SetChildrenActive(tran, true);
                }
            }
		}
		
    }
	 
}
