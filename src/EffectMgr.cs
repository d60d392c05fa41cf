/*
 * Pools effect instances per prefab: CreateEffect takes a pooled copy or instantiates one and
 * records it in effects, Update moves each timed effect from active to deactivated to pooled, and
 * DestroyEffect returns an instance to effect_pool. Deactivation stops particles and hides
 * renderers for destroy_delay seconds so particles can fade before the object is pooled. New
 * instances are parented under an EffectPool object that Start creates as a child of this one.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectMgr : MonoBehaviour
{
    public class EffectInfo
    {
        public GameObject effect;
        public GameObject prefab;
        public ParticleSystem[] particle;
        public SkinnedMeshRenderer[] skin;
        public MeshRenderer[] mesh;
        public XLineRenderer[] line;
        public TrailRenderer[] trail;

        public bool is_active;
        public float duration;
        public float destroy_delay;
        public float deactive_time;
        public float destroy_time;
    }

    /// <summary>
    /// Number of instances sitting in effect_pool, read only by DebugInfo.
    /// </summary>
    private float pool_count = 0;
    /// <summary>
    /// Instances currently handed out, keyed by the instance itself.
    /// </summary>
    public Dictionary<GameObject, EffectInfo> effects = new Dictionary<GameObject, EffectInfo>();
    public Dictionary<GameObject, List<EffectInfo>> effect_pool = new Dictionary<GameObject, List<EffectInfo>>();
    private Transform pool_container;
    /// <summary>
    /// Scratch lists filled while iterating effects, because DeactiveEffect and DestroyEffect
    /// change effects and it cannot be modified inside the foreach.
    /// </summary>
    private List<EffectInfo> deactive_cache = new List<EffectInfo>();
    private List<EffectInfo> destroy_cache = new List<EffectInfo>();

    // Use this for initialization
    void Start()
    {
        pool_container = new GameObject("EffectPool").transform;
        pool_container.SetParent(transform);
    }

    // Update is called once per frame
    void Update()
    {
        float cur_time = Time.time;
        foreach (KeyValuePair<GameObject, EffectInfo> kv in effects)
        {
            EffectInfo info = kv.Value;
            // The instance was destroyed elsewhere; DestroyEffect then drops its entry without
            // pooling it.
            if (info.effect == null)
            {
                destroy_cache.Add(info);
                continue;
            }

            if (info.is_active)
            {
                // A duration of zero or less never expires here; such effects end only through an
                // explicit DeactiveEffect or DestroyEffect call.
                if (info.duration > 0 && cur_time > info.deactive_time)
                {
                    deactive_cache.Add(info);
                }
            }
            else
            {
                if (cur_time > info.destroy_time)
                {
                    destroy_cache.Add(info);
                }
            }
        }

        if (deactive_cache.Count > 0)
        {
            foreach (EffectInfo info in deactive_cache)
            {
                DeactiveEffect(info.effect);
            }
            deactive_cache.Clear();
        }

        if (destroy_cache.Count > 0)
        {
            foreach (EffectInfo info in destroy_cache)
            {
                DestroyEffect(info.effect);
            }
            destroy_cache.Clear();
        }
    }

    public GameObject CreateEffect(GameObject prefab, Vector3 pos, Quaternion rot, float duration, float destroy_delay)
    {
        List<EffectInfo> pool_effects = null;
        bool bfind = effect_pool.TryGetValue(prefab, out pool_effects);
        GameObject active_effect;
        EffectInfo effect_info;
        if (bfind && pool_effects.Count > 0)
        {
            // get from pool
            effect_info = pool_effects[pool_effects.Count - 1];
            // Pooled instances are taken from the end of the list so removal shifts no other
            // element.
            pool_effects.RemoveAt(pool_effects.Count - 1);
            pool_count--;
            active_effect = effect_info.effect;
            active_effect.transform.position = pos;
            active_effect.transform.rotation = rot;

            // 如果对象已经被Destroy了 且 没有被归还就被重用了 会导致渲导器跟钨子丢掉 所以这种情况再次设置激活
            if (!effect_info.is_active)
            {
                foreach (MeshRenderer comp in effect_info.mesh)
                {
                    comp.enabled = true;
                }

                foreach (SkinnedMeshRenderer comp in effect_info.skin)
                {
                    comp.enabled = true;
                }

                foreach (XLineRenderer comp in effect_info.line)
                {
                    comp.enabled = true;
                }

                effect_info.is_active = true;
            }

            active_effect.SetActive(true);
        }
        else
        {
            // create new
            active_effect = GameObject.Instantiate(prefab, pos, rot) as GameObject;
            active_effect.transform.SetParent(pool_container);

            effect_info = new EffectInfo();
            effect_info.effect = active_effect;
            effect_info.prefab = prefab;
            // Component arrays are gathered once per instance and reused for every later
            // activation, so children added after creation are not covered.
            effect_info.particle = active_effect.GetComponentsInChildren<ParticleSystem>();
            effect_info.skin = active_effect.GetComponentsInChildren<SkinnedMeshRenderer>();
            effect_info.mesh = active_effect.GetComponentsInChildren<MeshRenderer>();
            effect_info.line = active_effect.GetComponentsInChildren<XLineRenderer>();
            effect_info.trail = active_effect.GetComponentsInChildren<TrailRenderer>();
            effect_info.is_active = true;
        }

        effect_info.duration = duration;
        effect_info.destroy_delay = destroy_delay;
        // With Time.time 10, duration 2 and destroy_delay 1.5, Update deactivates the effect just
        // after 12 and pools it about 1.5 s later, near 13.5.
        effect_info.deactive_time = Time.time + duration;

        effects.Add(active_effect, effect_info);
        return active_effect;
    }

    public void DeactiveEffect(GameObject effect)
    {
        EffectInfo info = null;
        bool bfind = effects.TryGetValue(effect, out info);
        // Unknown or already deactivated instances are ignored, so a repeated call changes
        // nothing.
        if (!bfind || !info.is_active)
        {
            return;
        }

        // A delay under 0.01 s, such as 0, skips the fade and pools the instance at once.
        if (info.destroy_delay < 0.01f)
        {
            DestroyEffect(effect);
            return;
        }

        info.destroy_time = Time.time + info.destroy_delay;

        // Particles are stopped rather than cleared so live ones can finish; trails are left for
        // DestroyEffect to clear.
        foreach (ParticleSystem ps in info.particle)
        {
            ps.Stop();
        }

        foreach (SkinnedMeshRenderer comp in info.skin)
        {
            comp.enabled = false;
        }

        foreach (MeshRenderer comp in info.mesh)
        {
            comp.enabled = false;
        }

        foreach (XLineRenderer comp in info.line)
        {
            comp.enabled = false;
        }

        info.is_active = false;
    }

    public void DestroyEffect(GameObject effect)
    {
        EffectInfo info = null;
        bool bfind = effects.TryGetValue(effect, out info);
        if (!bfind)
        {
            return;
        }

        // Removed before the null check so a destroyed instance is still forgotten.
        effects.Remove(effect);
        if (effect != null)
        {
            List<EffectInfo> pool_effects = null;
            bfind = effect_pool.TryGetValue(info.prefab, out pool_effects);
            if (!bfind)
            {
                pool_effects = new List<EffectInfo>();
                effect_pool.Add(info.prefab, pool_effects);
            }
            pool_effects.Add(info);
            pool_count++;

            effect.transform.SetParent(pool_container);
            // Clearing trails keeps a reused instance from drawing a streak from its old position.
            foreach (TrailRenderer tr in info.trail)
            {
                tr.Clear();
            }

            effect.SetActive(false);
        }
    }

    public void CleanPool()
    {
        // Destroys only pooled instances; effects still handed out stay tracked in effects.
        foreach (List<EffectInfo> pool_effects in effect_pool.Values)
        {
            foreach (EffectInfo info in pool_effects)
            {
                GameObject.DestroyObject(info.effect);
            }
        }

        effect_pool.Clear();
        pool_count = 0;
    }

    public string DebugInfo()
    {
        // Reads as handed-out / handed-out plus pooled / prefabs with a pool list; 3 active and 2
        // pooled of one prefab gives 3/5/1.
        return string.Format("{0}/{1}/{2}", effects.Count, effects.Count + pool_count, effect_pool.Count);
    }
}
