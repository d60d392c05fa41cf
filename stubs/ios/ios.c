/* Stand-in for the game's iOS native plug-in (the [DllImport("__Internal")] functions of SelneRo.SDK),
 * built into lib__Internal.so: this device has no battery, speaker route, haptics or share sheet, so
 * those calls do nothing visible; the clipboard keeps its text. */
#include <stdlib.h>
#include <string.h>

static char *clipboard_text;

void _forceToSpeaker(void)
{
}

/* Battery level from 0 to 1; -1 when the device has none. */
float __GetIOSBatterPower(void)
{
    return -1.0f;
}

/* UIDeviceBatteryState: 0 unknown, 1 unplugged, 2 charging, 3 full. */
int __GetIOSBatteryState(void)
{
    return 0;
}

void _CopyTextToClipboard(const char *text)
{
    free(clipboard_text);
    clipboard_text = text ? strdup(text) : NULL;
}

/* The caller declares no result; the text is there for a native caller. */
const char *_GetClipboardText(void)
{
    return clipboard_text ? clipboard_text : "";
}

void _GetUrlSchemeInfo(void)
{
}

void _CleanUrlSchemeInfo(void)
{
}

void __FeedbackVibratorIOSLight(void)
{
}

void __FeedbackVibratorIOSMedium(void)
{
}

void __FeedbackVibratorIOSHeavy(void)
{
}

void __NativeIosShare(const char *json_str)
{
}
