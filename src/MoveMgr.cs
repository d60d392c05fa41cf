using UnityEngine;

/// <summary>
/// Movement manager that GameMgr adds beside its other managers; scripts reach it as
/// GameMgr.move_mgr.
/// </summary>
public class MoveMgr : MonoBehaviour
{
}
