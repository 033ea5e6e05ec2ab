// Stand-in for the native dialog plug-in. There is no native dialog here: it prints the message
// and its two labels, and hands the player's answer (yes or no in the host) to the callback, once.
using System;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    static DialogManager instance;
    string decideLabel = "OK", cancelLabel = "Cancel";
    Action<bool> callback;

    public static DialogManager Instance
    {
        get
        {
            if (instance == null) instance = Engine.Persistent<DialogManager>();
            return instance;
        }
    }

    public void SetLabel(string decide, string cancel, string close)
    {
        decideLabel = decide;
        cancelLabel = cancel;
    }

    public void ShowSelectDialog(string message, Action<bool> onResult)
    {
        callback = onResult;
        print("[dialog] " + message + " [yes: " + decideLabel + " / no: " + cancelLabel + "]");
    }

    /// <summary>
    /// The player's answer to the open dialog; false when none is open.
    /// </summary>
    public bool Select(bool result)
    {
        Action<bool> answered = callback;
        callback = null;
        answered?.Invoke(result);
        return answered != null;
    }
}
