/* Stand-in for coredll.dll, the Windows CE system library the screens P/Invoke. SendMessage hands the
   message to the window through Mono's own WinForms (XplatUI.SendMessage), so a WM_CHAR is typed into
   the text box before the call returns, as on the device. PlaySound: no speaker here, it reports
   success. SystemParametersInfo answers no platform string, as a failed call does. */
#include <stdint.h>

void *mono_reflection_type_from_name(char *name, void *image);
void *mono_class_from_mono_type(void *type);
void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
void *mono_object_unbox(void *obj);

int SendMessage(intptr_t hWnd, unsigned int Msg, int wParam, int lParam)
{
    static void *method;
    char name[] = "System.Windows.Forms.XplatUI, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
    if (!method)
        method = mono_class_get_method_from_name(mono_class_from_mono_type(mono_reflection_type_from_name(name, 0)), "SendMessage", 4);
    intptr_t w = wParam, l = lParam;
    int msg = (int)Msg;
    void *args[] = { &hWnd, &msg, &w, &l }, *exc = 0;
    void *res = mono_runtime_invoke(method, 0, args, &exc);
    return res && !exc ? (int)*(intptr_t *)mono_object_unbox(res) : 0;
}

int PlaySound(const char *szSound, void *hModule, int flags) { return 1; }

int SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, char *pvParam, unsigned int fWinIni) { return 0; }
