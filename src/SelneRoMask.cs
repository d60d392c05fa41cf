/*
 * A Unity UI mask that, on Start, passes its own rectangle to the shaders of its child particle
 * systems and meshes so their effects can be clipped to it. ResetMaskRange gets the rectangle from
 * UIUtil using the CameraUI camera. It maps the rectangle to a −1 to 1 range, scaled by the mask's
 * size relative to CanvasUI, and writes it as _MinX, _MaxX, _MinY and _MaxY.
 */
using SelneRo;
using UnityEngine;
using UnityEngine.UI;

public class SelneRoMask : Mask{

	protected override void Start(){
		base.Start();

		ResetMaskRange();
	}

	//根据自己的mask范围，设置特效能显示的范围
	public void ResetMaskRange(){
		// GameObject.Find returns null when an object is missing, and the GetComponent or
		// lossyScale access after it then throws.
		GameObject camera = GameObject.Find("CameraUI");
		GameObject canvas = GameObject.Find("CanvasUI");
		var curCamera = camera.GetComponent<Camera>();
		var rt = UIUtil.GetRectTransformRange(transform as RectTransform, curCamera);
		//设置粒子范围
		float scale =gameObject.transform.lossyScale.x / canvas.transform.lossyScale.x;
		float width = 1080f;
		float height =1920f;

		// x is divided by 1920 × width/height and y by 1920, then (v − 0.5)·2 maps 0..1 to −1..1.
		// Example: on a 1080×1920 screen, rate is 1080, so x = 540 becomes 0.
		float rate = height * Screen.width / Screen.height;
		rt.xmin = rt.xmin / rate;
		rt.xmax = rt.xmax / rate;
		rt.ymin = rt.ymin / height;
		rt.ymax = rt.ymax / height;
		rt.xmin = (rt.xmin - 0.5f) * 2 * scale;
		rt.xmax = (rt.xmax - 0.5f) * 2 * scale;
		rt.ymin = (rt.ymin - 0.5f) *2 * scale;
		rt.ymax = (rt.ymax - 0.5f) * 2 * scale;
		
		var particles = transform.GetComponentsInChildren<ParticleSystem>(true);
		foreach (var particle in particles)
		{
			
			// sharedMaterial changes the material that every renderer sharing it uses, whereas
			// meshRender.materials below gives this renderer its own instances.
			particle.GetComponent<Renderer>().sharedMaterial.SetFloat("_MinX", rt.xmin);
			particle.GetComponent<Renderer>().sharedMaterial.SetFloat("_MaxX", rt.xmax);
			particle.GetComponent<Renderer>().sharedMaterial.SetFloat("_MinY", rt.ymin);
			particle.GetComponent<Renderer>().sharedMaterial.SetFloat("_MaxY", rt.ymax);
		}
		var meshRenders = transform.GetComponentsInChildren<MeshRenderer>(true);
		foreach (var meshRender in meshRenders)
		{
			var materials = meshRender.materials;
			foreach (var mat in materials)
			{
				mat.SetFloat("_MinX", rt.xmin);
				mat.SetFloat("_MaxX", rt.xmax);
				mat.SetFloat("_MinY", rt.ymin);
				mat.SetFloat("_MaxY", rt.ymax);
				
			}
		}
	}
}
