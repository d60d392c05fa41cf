/*
 * Holds one Lua table and function pair for camera shake and one for sound playback, so C# code
 * can forward those requests to Lua. Registering replaces the previous pair. Each forwarding
 * method calls the function with the table as its first argument, and returns false without doing
 * anything when no table is registered.
 */
using UnityEngine;
using LuaInterface;

public class ListenerMgr : MonoBehaviour {
    public LuaTable camera_shake_obj;
    public LuaFunction camera_shake_func;

    public LuaTable play_sound_obj;
    public LuaFunction play_sound_func;

    public void RegisterCameraShake(LuaTable obj, LuaFunction func) {
        camera_shake_obj = obj;
        camera_shake_func = func;
    }

    public void UnregisterCameraShake() {
        camera_shake_obj = null;
        camera_shake_func = null;
    }

    public bool CameraShake(string shake_type, GameObject game_obj, bool is_important) {
        if (camera_shake_obj == null) {
            return false;
        }

        // Arguments reach Lua in this order: table, shake type, object, importance flag.
        camera_shake_func.Call(new object[]{camera_shake_obj, shake_type, game_obj, is_important});
        return true;
    }


    public void RegisterPlaySound(LuaTable obj, LuaFunction func) {
        play_sound_obj = obj;
        play_sound_func = func;
    }

    public void UnregisterPlaySound() {
        play_sound_obj = null;
        play_sound_func = null;
    }

    public bool PlaySound(AudioClip sound, float sound_range, Vector3 offset, GameObject attach_target) {
        if (play_sound_obj == null) {
            return false;
        }

        play_sound_func.Call(new object[]{play_sound_obj, sound, sound_range, offset, attach_target});
        return true;
    }
}
