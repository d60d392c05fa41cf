/*
 * Forwards every 2D collision and trigger callback of its GameObject to a Lua function named after
 * that callback under physics., passing a dictionary with this component's tag field, the
 * GameObject and the other collision or collider.
 */
using UnityEngine;
using System.Collections.Generic;
using SelneRo;

public class CollisionCallBack : MonoBehaviour
{
    private Dictionary<string, System.Object> dic;

    public string tag = string.Empty;

    // Use this for initialization
    void Start()
    {
        // Built once in Start, so a later change to the tag field is not seen by Lua, and a
        // callback arriving before Start passes a null dictionary.
        dic = new Dictionary<string, System.Object>();
        dic.Add("tag", tag);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        SDK.Instance.CallLuaFunc("physics.OnCollisionEnter2D", dic, gameObject, other);
    }

    void OnCollisionExit2D(Collision2D other)
    {
        SDK.Instance.CallLuaFunc("physics.OnCollisionExit2D", dic, gameObject, other);
    }

    void OnCollisionStay2D(Collision2D other)
    {
        SDK.Instance.CallLuaFunc("physics.OnCollisionStay2D", dic, gameObject, other);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        SDK.Instance.CallLuaFunc("physics.OnTriggerEnter2D", dic, gameObject, other);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        SDK.Instance.CallLuaFunc("physics.OnTriggerStay2D", dic, gameObject, other);
    }

    void OnTriggerExit2D(Collider2D other)
    {
        SDK.Instance.CallLuaFunc("physics.OnTriggerExit2D", dic, gameObject, other);
    }
}
