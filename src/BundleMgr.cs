/*
 * Tracks pending asset bundle loads, WWW or AssetBundleCreateRequest objects reported through
 * NotifyStartLoading and NotifyFinishLoading, so CleanLoadingBundle can unload the bundles of
 * finished loads; it returns false while a visited load is still running, and callers can try
 * again later.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleMgr : MonoBehaviour
{
    public List<object> loading_bundle = new List<object>();

    public BundleMgr()
    {
    }

    public void NotifyStartLoading(object request)
    {
        loading_bundle.Add(request);
    }

    public void NotifyFinishLoading(object request)
    {
        loading_bundle.Remove(request);
    }

    public bool CleanLoadingBundle()
    {
        // Walks from the end so RemoveAt never shifts an entry not yet visited; for [A done, B
        // pending, C done], C is unloaded and removed, then B stops the pass and A stays in the
        // list.
        for (int i = loading_bundle.Count - 1; i >= 0; i--)
        {
            WWW www_request = loading_bundle[i] as WWW;
            if (www_request != null)
            {
                if (www_request.isDone == true)
                {
                    AssetBundle asset_bundle = www_request.assetBundle;
                    if (asset_bundle != null)
                    {
                        // Unload(false) frees the bundle but keeps assets already loaded from it.
                        asset_bundle.Unload(false);
                    }
                    loading_bundle.RemoveAt(i);
                }
                else
                {
                    // 未完成则中断 不再继续清理
                    return false;
                }
            }
            else
            {
                // Entries of any other type are skipped and stay in the list.
                AssetBundleCreateRequest create_request = loading_bundle[i] as AssetBundleCreateRequest;
                if (create_request != null)
                {
                    if (create_request.isDone == true)
                    {
                        AssetBundle asset_bundle = create_request.assetBundle;
                        if (asset_bundle != null)
                        {
                            asset_bundle.Unload(false);
                        }
                        loading_bundle.RemoveAt(i);
                    }
                    else
                    {
                        // 未完成则中断 不再继续清理
                        return false;
                    }
                }
            }
        }

        return true;
    }
}
